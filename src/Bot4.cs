/*
 * Scores a bet on the dice total being odd, then plays win or loss effects on this object's child
 * coins and returns the score.
 */
using UnityEngine;

public class Bot4 : BotController {
    public override void initBot()
    {
        id = 1;
    }

    public override int tinhtien(int[] dice, int bet)
    {
        int score = 0;
        int total = 0;


        for (int i = 0; i < dice.Length; i++)
        {
            total += dice[i];

        }

        // Only the parity of the sum matters. Dice 2, 2, 3 total 7 and win bet * tiencuoc * 2,
        // while 2, 2, 4 total 8 and score 0.
        if (total % 2 != 0)
        {
            score += bet * (tiencuoc * 2);

        }
        // The branch depends on the score, so a winning roll with bet or tiencuoc of 0 still
        // animates as a loss.
        if (score != 0)
        {
            if (this.transform.childCount > 0)
            {
                foreach (Transform coin in this.transform)
                {
                    coin.gameObject.GetComponent<CoinController>().winEffect();
                    coin.gameObject.GetComponent<CoinController>().WinCoin();
                }
            }
        }
        else if (score == 0)
        {
            if (this.transform.childCount > 0)
            {
                foreach (Transform coin in this.transform)
                {
                    coin.gameObject.GetComponent<CoinController>().lossEffect();
                }
            }
        }
        return score;
    }
}

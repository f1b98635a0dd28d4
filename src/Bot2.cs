/*
 * Scores a bet on the dice total landing from 4 to 10, then plays win or loss effects on this
 * object's child coins before returning the score.
 */
using UnityEngine;

public class Bot2 : BotController {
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

        // The range is inclusive. Dice 1, 1, 2 total 4 and win bet * tiencuoc * 2, while 3, 4, 4
        // total 11 and score 0.
        if (total >= 4 && total <= 10)
        {
            score += bet * (tiencuoc * 2);

        }
        // Every direct child is expected to carry a CoinController, because GetComponent returns
        // null otherwise. On a win each coin runs winEffect, then WinCoin.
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

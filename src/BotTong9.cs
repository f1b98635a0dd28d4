/*
 * Handles a bet on the dice total being exactly 9. doiHinh, only while coins sit under this
 * object, calls Tong9 on the grandparent BotController's diceController, with a chance of about
 * 9.5% per call. tinhtien sums the dice, returns seven times bet * tiencuoc on a 9, and animates
 * the child coins as a win or a loss.
 */
using UnityEngine;

public class BotTong9 : BotController 
{
    public override void initBot()
    {
        id = 1;
    }

    public override void doiHinh()
    {
        t = Random.value;
        if (this.transform.childCount > 0 )
        {
            // Random.value lies in 0..1 and is stored in t, so roughly 9.5% of calls pass.
            // transform.parent.parent needs a BotController with diceController set.
            if (t < 0.095f)
            {
                transform.parent.parent.GetComponent<BotController>().diceController.Tong9();
            }
        }
    }
    public override int tinhtien(int[] dice, int bet)
    {
        int score = 0;
        int total = 0;

        for (int i = 0; i < dice.Length; i++)
        {

            total += dice[i];

        }

        // Only an exact 9 wins. Dice 3, 3, 3 win; 3, 3, 4 score 0.
        if (total == 9)
        {
            // Six units plus the stake unit: bet 1 with tiencuoc 10 gives 60 + 10 = 70.
            score += bet * (tiencuoc * 6) + bet * tiencuoc;

        }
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

/*
 * Handles a bet on the dice total being exactly 8. doiHinh, only while this object holds coins,
 * calls Tong8 on the diceController of the BotController two levels up, with a chance of about 9%
 * per call. tinhtien sums the dice, returns nine times bet * tiencuoc on an 8, and plays win or
 * loss effects on the child coins.
 */
using UnityEngine;

public class BotTong8 : BotController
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
            // Random.value is in 0..1 and kept in t, so about 9% of calls pass. The grandparent
            // must carry a BotController whose diceController is set.
            if (t < 0.09f)
            {
                transform.parent.parent.GetComponent<BotController>().diceController.Tong8();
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

        // Only an exact 8 wins. Dice 2, 3, 3 win; 2, 3, 4 score 0.
        if (total == 8)
        {
            // Eight units plus the stake unit: bet 2 with tiencuoc 10 gives 160 + 20 = 180.
            score += bet * (tiencuoc * 8) + bet * tiencuoc;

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

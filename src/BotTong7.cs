/*
 * Handles a bet on the dice total being exactly 7. doiHinh, only while coins sit under this
 * object, calls Tong7 on the grandparent BotController's diceController, with a chance of about 8%
 * per call. tinhtien sums the dice, returns thirteen times bet * tiencuoc on a total of 7, and
 * plays win or loss effects on each child coin.
 */
using UnityEngine;

public class BotTong7 : BotController {
    public override void initBot()
    {
        id = 1;
    }

    public override void doiHinh()
    {
        t = Random.value;
        if (this.transform.childCount > 0 )
        {
            // Random.value falls in 0..1 and is stored in t, so roughly 8% of calls pass.
            // transform.parent.parent must carry a BotController with diceController set.
            if (t < 0.08f)
            {
                transform.parent.parent.GetComponent<BotController>().diceController.Tong7();
            }
        }
    }

    public override int tinhtien(int[] dice, int bet)
    {
        int score = 0;
        int tongxx = 0;
 

        for (int i = 0; i < dice.Length; i++)
        {
            tongxx += dice[i];
        }

        // Only an exact 7 wins. Dice 1, 2, 4 win; 1, 2, 5 score 0.
        if (tongxx == 7)
        {
            // Twelve units plus the stake unit: bet 1 with tiencuoc 10 gives 120 + 10 = 130.
            score += bet * (tiencuoc * 12) + bet * tiencuoc;

        }
        if (score != 0)
        {
            if (this.transform.childCount > 0)
            {
                foreach ( Transform coin in this.transform)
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

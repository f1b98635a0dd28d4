/*
 * Handles a bet on three dice showing 5. doiHinh calls BaXiNgau5 on the grandparent
 * BotController's diceController, with a chance of about 1.1%. It does so only while this object
 * holds coins and GameController.instance.tienkhoidiem is below 2000. tinhtien counts fives,
 * returns 151 times bet * tiencuoc when at least three appear, and animates the child coins as a
 * win or a loss.
 */
using UnityEngine;

public class BotTripble5 : BotController {
    public override void initBot()
    {
        id = 1;
    }

    public override void doiHinh()
    {
        t = Random.value;
        // Both tests are required. From 2000 upward, t is drawn but no call is made.
        if (this.transform.childCount > 0 && GameController.instance.tienkhoidiem < 2000)
        {
            // Random.value lies in 0..1, so about 1.1% of qualifying calls pass. The grandparent
            // transform must hold a BotController with diceController set.
            if (t < 0.011f)
            {
                transform.parent.parent.GetComponent<BotController>().diceController.BaXiNgau5();
            }
        }
    }

    public override int tinhtien(int[] dice, int bet)
    {
        int score =0;
        int down = 0;


        for (int i = 0; i < dice.Length; i++)
        {
            if (dice[i] == 5)
                down++;

        }



        // At least three fives are needed. Dice 5, 5, 5 win; 5, 5, 3 score 0.
        if (down >= 3)
        {
            // 150 units plus the stake unit: bet 3 with tiencuoc 10 gives 4500 + 30 = 4530.
            score += bet * (tiencuoc * 150) + bet * tiencuoc;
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

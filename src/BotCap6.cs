/*
 * Handles a bet on the pair 2 and 3. doiHinh, only while this object holds coins, calls BoCap2_3
 * on the diceController of the BotController two levels up, with a chance of about 9.75%. tinhtien
 * counts twos and threes, returns six times bet * tiencuoc if both appear, and plays win or loss
 * effects on the child coins.
 */
using UnityEngine;

public class BotCap6 : BotController {
    public override void initBot()
    {
        id = 1;
    }

    public override void doiHinh()
    {
        t = Random.value;
        if (this.transform.childCount > 0 )
        {
            // Random.value lies in 0..1 and is kept in the inherited t, so about 9.75% of calls
            // pass. transform.parent.parent must hold a BotController with diceController set.
            if (t < 0.0975f)
            {
                transform.parent.parent.GetComponent<BotController>().diceController.BoCap2_3();
            }
        }
    }
    public override int tinhtien(int[] dice, int bet)
    {
        int score = 0;
        int so2 = 0;
        int so3 = 0;

        for (int i = 0; i < dice.Length; i++)
        {
            if (dice[i] == 2)
                so2++;
            if (dice[i] == 3)
                so3++;

        }

        // Both faces must appear at least once. Dice 2, 3, 3 win, while 2, 2, 2 score 0.
        if (so2 > 0 && so3 > 0)
        {
            // Five units plus the stake unit: bet 2 with tiencuoc 10 gives 100 + 20 = 120.
            score += bet * (tiencuoc * 5) + bet * tiencuoc;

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

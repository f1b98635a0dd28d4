/*
 * Handles a bet on the pair 5 and 6. doiHinh, only while coins sit under this object, calls
 * BoCap5_6 on the grandparent BotController's diceController, with a chance of about 9.75% per
 * call. tinhtien counts fives and sixes, returns six times bet * tiencuoc when both show, and
 * plays win or loss effects on the child coins.
 */
using UnityEngine;

public class BotCap15 : BotController {
    public override void initBot()
    {
        id = 1;
    }

    public override void doiHinh()
    {
        t = Random.value;
        if (this.transform.childCount > 0 )
        {
            // Random.value lies in 0..1 and is stored in t, so roughly 9.75% of calls pass. The
            // grandparent transform must carry a BotController with diceController set.
            if (t < 0.0975f)
            {
                transform.parent.parent.GetComponent<BotController>().diceController.BoCap5_6();
            }
        }
    }

    public override int tinhtien(int[] dice, int bet)
    {
        int score = 0;
        int so5 = 0;
        int so6 = 0;

        for (int i = 0; i < dice.Length; i++)
        {
            if (dice[i] == 5)
                so5++;
            if (dice[i] == 6)
                so6++;

        }

        // Presence only: dice 5, 5, 6 pay the same as 5, 6, 1, while 6, 6, 6 score 0.
        if (so5 > 0 && so6 > 0)
        {
            // With bet 4 and tiencuoc 5 the score is 4 * 25 + 4 * 5 = 120.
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

/*
 * Pays a bet on the pair 2 and 5: tinhtien checks the rolled dice and starts win or loss
 * animations on each coin under this spot, while doiHinh, when coins are placed, may call BoCap2_5
 * on the dice controller.
 */
using UnityEngine;

public class BotCap8 : BotController
{

    public override void initBot()
    {
        id = 1;
    }

    public override void doiHinh()
    {
        // Random.value lies in [0, 1], so with coins present this runs on about 9.75% of calls.
        t = Random.value;
        if (transform.childCount > 0 && t < 0.0975f)
        {
            transform.parent.parent.GetComponent<BotController>().diceController.BoCap2_5();
        }
    }

    public override int tinhtien(int[] dice, int bet)
    {
        int tientra = 0;
        int count2 = 0;
        int count5 = 0;
        for (int i = 0; i < dice.Length; i++)
        {
            if (dice[i] == 2)
            {
                count2++;
            }
            if (dice[i] == 5)
            {
                count5++;
            }
        }
        // Repeated faces add nothing: {2, 5, 5} pays the same as {2, 5}, and empty dice pay 0.
        if (count2 > 0 && count5 > 0)
        {
            // Pays six stakes: with bet 3 and tiencuoc 50, 3*50*5 + 3*50 = 900.
            tientra += bet * tiencuoc * 5 + bet * tiencuoc;
        }
        if (tientra != 0)
        {
            if (transform.childCount > 0)
            {
                foreach (Transform child in transform)
                {
                    child.gameObject.GetComponent<CoinController>().winEffect();
                    child.gameObject.GetComponent<CoinController>().WinCoin();
                }
            }
        }
        else if (tientra == 0)
        {
            if (transform.childCount > 0)
            {
                foreach (Transform child in transform)
                {
                    child.gameObject.GetComponent<CoinController>().lossEffect();
                }
            }
        }
        return tientra;
    }
}

/*
 * Calls each betting spot's payout method from the launched scene with fixed dice and chip counts.
 * It also sends DiceController its forced-result messages and checks the dice values and the
 * sprite each die shows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The betting spots' payout rules and the forced results they steer the dice with.</summary>
public class RulesTests : GameTest
{
    /// <summary>What the live spot pays for that many chips; the game sets each chip at 50.</summary>
    static int Pay(string spot, int bet, params int[] dice)
    {
        // The spot is found by name in the current scene, so every test launches first.
        return GameObject.Find(spot).GetComponent<BotController>().tinhtien(dice, bet);
    }

    [Fact]
    public void BigSmallEvenAndOddPayTwiceTheStake()
    {
        Launch();
        // Three chips stake 150 and a win pays 300. Bot1 wins on 11 and 17 but not on 10 or 6-6-6,
        // Bot2 on 4 and 10 but not on 1-1-1 or 11, Bot3 on the even 10 and Bot4 on the odd 7.
        Assert.Equal(0, Pay("Bot1", 3, 1, 4, 5));
        Assert.Equal(300, Pay("Bot1", 3, 4, 4, 3));
        Assert.Equal(300, Pay("Bot1", 3, 6, 6, 5));
        Assert.Equal(0, Pay("Bot1", 3, 6, 6, 6));
        Assert.Equal(0, Pay("Bot2", 3, 1, 1, 1));
        Assert.Equal(300, Pay("Bot2", 3, 1, 1, 2));
        Assert.Equal(300, Pay("Bot2", 3, 6, 3, 1));
        Assert.Equal(0, Pay("Bot2", 3, 6, 4, 1));
        Assert.Equal(300, Pay("Bot3", 3, 2, 3, 5));
        Assert.Equal(0, Pay("Bot3", 3, 1, 2, 4));
        Assert.Equal(300, Pay("Bot4", 3, 1, 2, 4));
        Assert.Equal(0, Pay("Bot4", 3, 2, 3, 5));
    }

    [Fact]
    public void EachPairSpotPaysSixTimesWhenBothFacesShow()
    {
        Launch();
        int spot = 1;
        // Spots count up in pair order, so BotCap1 is 1-2, BotCap5 is 1-6, BotCap6 is 2-3 and
        // BotCap15 is 5-6; two chips pay 600 when both faces show and nothing on a triple of
        // either face.
        for (int a = 1; a <= 5; a++)
        {
            for (int b = a + 1; b <= 6; b++, spot++)
            {
                Assert.Equal(600, Pay("BotCap" + spot, 2, a, b, a));
                Assert.Equal(600, Pay("BotCap" + spot, 2, b, b, a));
                Assert.Equal(0, Pay("BotCap" + spot, 2, a, a, a));
                Assert.Equal(0, Pay("BotCap" + spot, 2, b, b, b));
            }
        }
    }

    [Fact]
    public void TotalSpotsPayOnTheirExactTotal()
    {
        Launch();
        // Two chips pay 13 times the stake on 7, 9 times on 8 and 7 times on 9.
        Assert.Equal(1300, Pay("BotTong7", 2, 1, 2, 4));
        Assert.Equal(900, Pay("BotTong8", 2, 2, 3, 3));
        Assert.Equal(700, Pay("BotTong9", 2, 3, 3, 3));
        Assert.Equal(0, Pay("BotTong7", 2, 2, 2, 4));
        Assert.Equal(0, Pay("BotTong8", 2, 1, 2, 4));
        Assert.Equal(0, Pay("BotTong9", 2, 2, 3, 3));
    }

    [Fact]
    public void TripleSpotsPayOnlyWhenAllThreeDiceMatch()
    {
        Launch();
        for (int face = 1; face <= 6; face++)
        {
            Assert.Equal(7550, Pay("BotTripble" + face, 1, face, face, face));
            // face % 6 + 1 is the next face, wrapping 6 to 1, so the third die always differs.
            Assert.Equal(0, Pay("BotTripble" + face, 1, face, face, face % 6 + 1));
        }
    }

    [Fact]
    public void ForcedTotalsAndTriplesSetTheDiceAndTheirSprites()
    {
        Launch();
        DiceController dice = DiceController.Instance;
        // Most totals pick one of several combinations at random, so each runs many times.
        for (int round = 0; round < 40; round++)
        {
            for (int total = 4; total <= 17; total++)
            {
                // SendMessage runs the method of that name on the dice object, here Tong4 to
                // Tong17.
                dice.gameObject.SendMessage("Tong" + total);
                Assert.Equal(total, dice.num.Sum());
                AssertDiceShown(dice);
            }
            for (int face = 1; face <= 6; face++)
            {
                dice.gameObject.SendMessage("BaXiNgau" + face);
                Assert.All(dice.num, n => Assert.Equal(face, n));
                AssertDiceShown(dice);
            }
            dice.BaXiNgauGiongNhau();
            Assert.Single(dice.num.Distinct());
            AssertDiceShown(dice);
        }
    }

    [Fact]
    public void ForcedPairsSetTwoDiceAndKeepTheThird()
    {
        Launch();
        DiceController dice = DiceController.Instance;
        for (int a = 1; a <= 5; a++)
        {
            for (int b = a + 1; b <= 6; b++)
            {
                // Starting from 3, 3, 3 shows which die each forced pair leaves alone: BoCap1_2
                // gives 1, 3, 2 and HaiXiNgau1 gives 1, 1, 3.
                dice.BaXiNgau3();
                dice.gameObject.SendMessage("BoCap" + a + "_" + b);
                Assert.Equal(new[] { a, 3, b }, dice.num);
                AssertDiceShown(dice);
            }
        }
        for (int face = 1; face <= 6; face++)
        {
            dice.BaXiNgau3();
            dice.gameObject.SendMessage("HaiXiNgau" + face);
            Assert.Equal(new[] { face, face, 3 }, dice.num);
            AssertDiceShown(dice);
        }
    }
}

/*
 * Plays one round through the host, from launch to the next round. It checks the money, the bet
 * total and the tag the dice object switches between XocDia and MoDia. It then checks when a tap
 * is refused and how the camera follows the screen shape.
 */
using UnityEngine;
using Xunit;

/// <summary>Launch, play, shake, bet, reveal and settle, and the rules a bet rests on.</summary>
public class RoundTests : GameTest
{
    static int Rule(bool wins, int pays)
    {
        return wins ? pays : 0;
    }

    [Fact]
    public void ARoundPaysEachSpotByItsRuleOnTheFinalDice()
    {
        Launch();
        Assert.Equal("5000", UiController.instance.Txt_money.text);
        Assert.Equal(GameController.State.START, GameController.instance.gameState);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("PlayGame") && !Shown("InGameHuD"));

        Game.Run("click UI PlayGame");
        // The tag is still XocDia at 1.9 seconds and MoDia by 2.7, with the dice shown and the
        // timer at 15.
        Game.Run("wait 1.9");
        DiceController dice = DiceController.Instance;
        Assert.Equal("XocDia", dice.gameObject.tag);
        Game.Run("wait 0.8");
        Assert.Equal("MoDia", dice.gameObject.tag);
        AssertDiceShown(dice);
        Assert.Equal("15", dice.TimeText.text);
        Assert.True(Shown("InGameHuD") && !Shown("PlayGame"));

        foreach (string spot in new[] { "Bot1", "BotCap1", "BotTong7" })
        {
            Game.Run("tap " + spot);
            Game.Run("wait 0.2");
            Assert.True(GameObject.Find(spot).GetComponent<SpriteRenderer>().enabled);
            Assert.Equal(1, GameObject.Find(spot).transform.childCount);
        }
        // Three chips of 50 take 5000 to 4850.
        Assert.Equal("4850", UiController.instance.Txt_money.text);
        Assert.Equal("150", GameController.instance.tiencuocText.text);

        Game.Run("tap BtnMo");
        int[] d = dice.num;
        int total = d[0] + d[1] + d[2];
        // Per chip, 11-17 pays 100, the 1-2 pair 300 and a total of 7 pays 650, so dice 1, 2, 4
        // win 0 + 300 + 650 = 950.
        int won = Rule(total >= 11 && total <= 17, 100) + Rule(System.Array.IndexOf(d, 1) >= 0 && System.Array.IndexOf(d, 2) >= 0, 300)
            + Rule(total == 7, 650);
        Assert.Equal("XocDia", dice.gameObject.tag);
        Assert.Equal("" + won, GameController.instance.tongtienText.text);
        Assert.Equal(4850 + won, GameController.instance.tienkhoidiem);
        Assert.Equal("" + (4850 + won), UiController.instance.Txt_money.text);
        Assert.Equal(4850 + won, PlayerPrefs.GetInt("tienkhoidiem"));

        // The next round opens between 3.9 and 4.1 seconds after the reveal, with the bet total
        // back to 0.
        Game.Run("wait 3.9");
        Assert.Equal("XocDia", dice.gameObject.tag);
        Game.Run("wait 0.2");
        Assert.Equal("MoDia", dice.gameObject.tag);
        Assert.Equal("0", GameController.instance.tiencuocText.text);
    }

    [Fact]
    public void ABetNeedsPlayMoneyAnOpenBowlAndAPauseBetweenChips()
    {
        Launch();
        BotController spot = GameObject.Find("Bot1").GetComponent<BotController>();
        Game.Run("tap Bot1");
        // Taps are refused before PlayGame, 0.5 seconds in during the opening shake, and with no
        // money.
        Assert.Equal(0, spot.bet);

        Game.Run("click UI PlayGame");
        Game.Run("wait 0.5");
        Game.Run("tap Bot1");
        Assert.Equal(0, spot.bet);

        Game.Run("wait 2");
        GameController.instance.tienkhoidiem = 0;
        Game.Run("tap Bot1");
        Assert.Equal(0, spot.bet);

        GameController.instance.tienkhoidiem = 5000;
        // Holding Bot1 for one second places 6 chips, 300 out of 5000.
        Game.Run("hold Bot1 1");
        Assert.Equal(6, spot.bet);
        Assert.Equal(5000 - 6 * 50, GameController.instance.tienkhoidiem);
        Assert.Equal("300", GameController.instance.tiencuocText.text);
    }

    [Fact]
    public void TheCameraGrowsBelowAThreeToTwoScreen()
    {
        Launch();
        Assert.Equal(5f, GameController.instance.mainCamera.orthographicSize);
        // Game.Launch is called directly because Launch would run Host.Clear after the size is
        // set; 1024 by 768 is narrower than 3:2, so the size grows from 5 to 6.7.
        Host.Clear();
        Screen.width = 1024;
        Screen.height = 768;
        Game.Launch();
        Assert.Equal(6.7f, GameController.instance.mainCamera.orthographicSize);
    }
}

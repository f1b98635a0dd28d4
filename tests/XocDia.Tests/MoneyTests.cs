/*
 * Checks what follows a reveal: the big-win panel and its threshold, the offers made when a lost
 * bet leaves nothing, the events that resume play, and the minutes away gathered in PlayerPrefs
 * "dif" across launches. Dice are forced through DiceController so each outcome is fixed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The big win, running out of money, and the minutes spent away.</summary>
public class MoneyTests : GameTest
{
    [Fact]
    public void ABigWinCountsUpFiresSixFireworksAndHides()
    {
        Launch();
        Game.Run("click UI PlayGame");
        Game.Run("wait 2.7");
        Game.Run("tap BotTripble1");
        // One chip on the triple-1 spot and a forced 1-1-1 pay 7550, as RulesTests finds for every
        // triple.
        DiceController.Instance.BaXiNgau1();
        Game.Run("tap BtnMo");
        Assert.Equal("7550", GameController.instance.tongtienText.text);
        Game.Run("wait 1.9");
        Assert.False(Shown("BigWin"));

        HashSet<UnityEngine.Object> fireworks = new HashSet<UnityEngine.Object>();
        HashSet<string> counted = new HashSet<string>();
        // Starting 1.9 seconds after the reveal with the panel still hidden, this steps 360 frames
        // of Game.Dt, gathering each firework object seen and each amount the panel shows. More
        // than ten distinct amounts means a count-up, which must reach 7550, and all six fireworks
        // must be gone by the end.
        for (int frame = 0; frame < 60 * 6; frame++)
        {
            Host.Step(Game.Dt);
            fireworks.UnionWith(UnityEngine.Object.FindObjectsOfType(typeof(CFX_AutoDestructShuriken)));
            if (Shown("BigWin")) counted.Add(UiController.instance.win_money.text);
        }
        Assert.True(counted.Count > 10);
        Assert.Contains("7550", counted);
        Assert.Equal(6, fireworks.Count);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType(typeof(CFX_AutoDestructShuriken)));
        Assert.False(Shown("BigWin"));
        Assert.Equal(GameController.State.PLAY, GameController.instance.gameState);
    }

    [Fact]
    public void ABigWinNeedsFiveThousandAndOverTwiceTheBets()
    {
        Launch();
        Game.Run("click UI PlayGame");
        GameController game = GameController.instance;
        // 4999 is under 5000; 6000 against bets of 3000 is exactly twice, not over; 5000 against
        // 2499 is over 4998, so only the last shows the panel.
        game.TongTien = 4999;
        game.BigWin();
        Assert.False(Shown("BigWin"));
        game.TongTien = 6000;
        game.sumCoin = 3000;
        game.BigWin();
        Assert.False(Shown("BigWin"));
        game.TongTien = 5000;
        game.sumCoin = 2499;
        game.BigWin();
        Assert.True(Shown("BigWin"));
    }

    /// <summary>Launches with 50 coins, bets them on 11-17 and opens the bowl on a total of 4.</summary>
    static void LoseEverything(bool videoReady)
    {
        PlayerPrefs.SetInt("tienkhoidiem", 50);
        Launch();
        ZenSDK.instance.videoReady = videoReady;
        Game.Run("click UI PlayGame");
        Game.Run("wait 2.7");
        Game.Run("tap Bot1");
        DiceController.Instance.Tong4();
        Game.Run("tap BtnMo");
        // 50 coins is one chip, lost on 11-17 against a total of 4, leaving exactly 0.
        Assert.Equal(0, GameController.instance.tienkhoidiem);
    }

    [Fact]
    public void OutOfMoneyOffersAVideoOrTheWaitBonus()
    {
        LoseEverything(true);
        // With a video ready the MoneyCheck offer appears between 0.9 and 1.1 seconds after the
        // reveal, at GAMEOVER.
        Game.Run("wait 0.9");
        Assert.False(Shown("MoneyCheck"));
        Game.Run("wait 0.2");
        Assert.True(Shown("MoneyCheck"));
        Assert.Equal(GameController.State.GAMEOVER, GameController.instance.gameState);
        Game.Run("click GameController ThoiGianOnLineChoTien");
        // The watched video sets the balance to 10000 in prefs and on screen and resumes play at
        // full speed.
        Assert.Equal(10000, PlayerPrefs.GetInt("tienkhoidiem"));
        Assert.Equal("10000", UiController.instance.Txt_money.text);
        Assert.False(Shown("MoneyCheck"));
        Assert.Equal(GameController.State.PLAY, GameController.instance.gameState);
        Assert.Equal(1f, Time.timeScale);

        LoseEverything(true);
        Game.Run("wait 1.1");
        // The video stops being ready once the offer is up, so the click closes it with nothing
        // added.
        ZenSDK.instance.videoReady = false;
        Game.Run("click GameController ThoiGianOnLineChoTien");
        Assert.Equal(0, GameController.instance.tienkhoidiem);
        Assert.False(Shown("MoneyCheck"));

        // With no video, "dif" picks the panel: 30 shows Offline24ChoTien, whose button pays 5000
        // and resets "dif" to 0, and 12 shows PhaiDoiThoiGian reading "19M".
        PlayerPrefs.SetInt("dif", 30);
        LoseEverything(false);
        Assert.Equal(GameController.State.GAMEOVER, GameController.instance.gameState);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("Offline24ChoTien") && !Shown("PhaiDoiThoiGian"));
        Game.Run("click GameController onClickWaitSucess");
        Assert.Equal(5000, PlayerPrefs.GetInt("tienkhoidiem"));
        Assert.Equal("5000", UiController.instance.Txt_money.text);
        Assert.Equal(0, PlayerPrefs.GetInt("dif"));
        Assert.False(Shown("Offline24ChoTien"));

        PlayerPrefs.SetInt("dif", 12);
        LoseEverything(false);
        Assert.True(Shown("PhaiDoiThoiGian") && !Shown("Offline24ChoTien"));
        Assert.Equal("19M", UiController.instance.Txt_wait.text);
    }

    [Fact]
    public void TheGameEventsVideoFalseAndResumeGameResumePlay()
    {
        PlayerPrefs.SetInt("dif", 12);
        LoseEverything(false);
        Assert.Equal(GameController.State.GAMEOVER, GameController.instance.gameState);
        // VideoFalse closes the waiting panel and its overlay, restores the HUD and resumes play.
        Game.Run("event VideoFalse");
        Assert.True(!Shown("PhaiDoiThoiGian") && !Shown("OverLay") && Shown("InGameHuD"));
        Assert.Equal(GameController.State.PLAY, GameController.instance.gameState);
        Assert.Equal(1f, Time.timeScale);

        Game.Run("click UI Menu");
        Assert.Equal(0f, Time.timeScale);
        Game.Run("event ResumeGame");
        Assert.Equal(GameController.State.PLAY, GameController.instance.gameState);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TheWholeMinutesAwayAddUpAtTheNextLaunch()
    {
        PlayerPrefs.SetInt("dif", 10);
        // The saved time is 65 minutes back, so the stored 10 plus 65 whole minutes gives 75 in
        // both minus and "dif".
        PlayerPrefs.SetString("sysString", DateTime.Now.AddMinutes(-65).ToBinary().ToString());
        Launch();
        Assert.Equal(75, GameController.instance.minus);
        Assert.Equal(75, PlayerPrefs.GetInt("dif"));
    }
}

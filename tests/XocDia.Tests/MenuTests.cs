/*
 * Drives the launched game with scripted keys, clicks and game events. It checks which UI elements
 * are active, the GameController state and Time.timeScale across three areas: Escape on each
 * screen, the three settings that persist in PlayerPrefs across launches, and the ZenSDK buttons.
 * Sound and vibration are judged from captured console output.
 */
using System;
using DoozyUI;
using UnityEngine;
using Xunit;

/// <summary>The Escape key and the menu, the settings, and the service buttons.</summary>
public class MenuTests : GameTest
{
    static GameController.State State()
    {
        return GameController.instance.gameState;
    }

    [Fact]
    public void EscapeAndTheMenuButtonsPauseResumeAndQuit()
    {
        Launch();
        // On the start screen Escape opens the quit prompt with its overlay, and a second Escape
        // or onclickNo closes it.
        Game.Run("key escape");
        Assert.True(Shown("Popup") && Shown("OverLay"));
        Game.Run("key escape");
        Assert.False(Shown("Popup") || Shown("OverLay"));
        Game.Run("key escape");
        Game.Run("click UI onclickNo");
        Assert.False(Shown("Popup"));

        Game.Run("click UI PlayGame");
        // During play Escape pauses with time stopped, Menu shown and the HUD hidden, and the next
        // Escape undoes all of it.
        Game.Run("key escape");
        Assert.Equal(GameController.State.PAUSE, State());
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("Menu") && !Shown("InGameHuD"));
        Game.Run("key escape");
        Assert.Equal(GameController.State.PLAY, State());
        Assert.Equal(1f, Time.timeScale);
        Assert.True(!Shown("Menu") && Shown("InGameHuD"));

        Game.Run("key escape");
        Game.Run("click UI Home");
        Assert.Equal(GameController.State.START, State());
        Assert.True(Shown("PlayGame") && !Shown("Menu"));
        Game.Run("click UI Hint");
        Assert.True(Shown("Help"));
        // Escape closes Help without also opening the quit prompt.
        Game.Run("key escape");
        Assert.False(Shown("Help") || Shown("Popup"));
        Game.Run("click UI Hint");
        Game.Run("click UI Exit");
        Assert.False(Shown("Help"));

        Game.Run("click UI PlayGame");
        // The PauseGame event leaves the state at GAMEOVER, and Escape from there returns to PLAY
        // with time running.
        UIManager.SendGameEvent("PauseGame");
        Assert.Equal(GameController.State.GAMEOVER, State());
        Game.Run("key escape");
        Assert.Equal(GameController.State.PLAY, State());
        Assert.Equal(1f, Time.timeScale);

        Game.Run("click UI Home");
        Game.Run("key escape");
        Game.Run("click UI onclickYes");
        Assert.True(Host.quit);
        // Quitting saves sysString as a DateTime.ToBinary value, which must lie within the last
        // minute.
        DateTime saved = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("sysString")));
        Assert.InRange(DateTime.Now - saved, TimeSpan.Zero, TimeSpan.FromMinutes(1));
    }

    [Fact]
    public void EachSettingFlipsSavesAndComesBackAtTheNextLaunch()
    {
        Launch();
        SoundController sound = SoundController.instance;
        Game.Run("click SoundController OnClickSoundButton");
        Game.Run("click SoundController OnClickMusicButton");
        Game.Run("click SoundController OnClickShakeButton");
        Assert.True(sound.sound.mute && sound.music.mute);
        Assert.Same(sound.soundImage[1], sound.soundIcon.sprite);
        Assert.Same(sound.musicImage[1], sound.musicIcon.sprite);
        Assert.Same(sound.shakeImage[1], sound.shakeIcon.sprite);
        // The prefs hold 0 or 1, so this AND is 1 only when all three are 1, and the OR below is 0
        // only when all three are 0.
        Assert.Equal(1, PlayerPrefs.GetInt("sound") & PlayerPrefs.GetInt("music") & PlayerPrefs.GetInt("shake"));

        Launch();
        sound = SoundController.instance;
        Assert.True(sound.sound.mute && sound.music.mute);
        Assert.Same(sound.shakeImage[1], sound.shakeIcon.sprite);
        // 2.7 seconds covers the opening shake, so with the settings off nothing may vibrate or
        // play.
        string shake = Output(() => { Game.Run("click UI PlayGame"); Game.Run("wait 2.7"); });
        Assert.DoesNotContain("vibrates", shake);
        Assert.DoesNotContain("Sound plays", shake);

        Game.Run("click SoundController OnClickSoundButton");
        Game.Run("click SoundController OnClickMusicButton");
        Game.Run("click SoundController OnClickShakeButton");
        Assert.False(sound.sound.mute || sound.music.mute);
        Assert.Same(sound.soundImage[0], sound.soundIcon.sprite);
        Assert.Same(sound.musicImage[0], sound.musicIcon.sprite);
        Assert.Same(sound.shakeImage[0], sound.shakeIcon.sprite);
        Assert.Equal(0, PlayerPrefs.GetInt("sound") | PlayerPrefs.GetInt("music") | PlayerPrefs.GetInt("shake"));
        // The reveal and the next shake fit in 4.7 seconds, and now both vibration and sound must
        // show up.
        shake = Output(() => { Game.Run("tap BtnMo"); Game.Run("wait 4.7"); });
        Assert.Contains("vibrates", shake);
        Assert.Contains("Sound plays", shake);
    }

    [Fact]
    public void RateLikeAndTheLeaderboardReachTheService()
    {
        Launch();
        Game.Run("click UI PlayGame");
        Game.Run("wait 2.7");
        Game.Run("tap Bot1");
        Game.Run("tap BtnMo");
        Assert.Equal(PlayerPrefs.GetInt("tienkhoidiem"), ZenSDK.instance.scores["tienkhoidiem"]);
        string shown = Output(() => { Game.Run("click UI onclickRate"); Game.Run("click UI onclickLike"); Game.Run("click UI onclickLeaderBoard"); });
        Assert.Contains("rating", shown);
        Assert.Contains("like", shown);
        // ShowLeaderboard prints each board as "key: value", so this proves the score reported
        // when the bowl opened reached the service.
        Assert.Contains("tienkhoidiem: " + PlayerPrefs.GetInt("tienkhoidiem"), shown);
    }
}

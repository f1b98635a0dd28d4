using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static singletons, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a cleared scene, cleared prefs and no ad ready.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Clear();
        PlayerPrefs.DeleteAll();
        ZenSDK.instance.videoReady = false;
        ZenSDK.instance.scores.Clear();
    }

    /// <summary>Launches the game as the example does: the scene, then its first frame.</summary>
    protected static void Launch()
    {
        Host.Clear();
        Game.Launch();
    }

    protected static bool Shown(string element)
    {
        return GameObject.Find(element) != null;
    }

    protected static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>Every die shows a face from 1 to 6 and the sprite of that face.</summary>
    protected static void AssertDiceShown(DiceController dice)
    {
        for (int i = 0; i < 3; i++)
        {
            Assert.InRange(dice.num[i], 1, 6);
            Assert.Same(dice.diceSprite[dice.num[i] - 1], dice.diceView[i].sprite);
        }
    }
}

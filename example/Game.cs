// The host's part, and no more: builds the scene that the engine would load, wires each script's
// fields as the scene does, steps frames of 1/60 s and turns typed commands into input. All the game's
// logic stays in src/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DoozyUI;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    public const float Dt = 1f / 60f;

    /// <summary>The UI elements, all in category Uncategorized; only PlayGame is shown at launch.</summary>
    public static readonly string[] Elements =
    {
        "PlayGame", "InGameHuD", "OverLay", "Menu", "Popup", "Help", "MoneyCheck", "Offline24ChoTien",
        "PhaiDoiThoiGian", "BigWin"
    };

    /// <summary>The groups of betting spots under Bot: group name, spot class prefix, first and last number.</summary>
    static readonly (string group, string prefix, int first, int last)[] Spots =
    {
        ("Bots", "Bot", 1, 4), ("BotCaps", "BotCap", 1, 15), ("BotTongs", "BotTong", 7, 9),
        ("BotTripbles", "BotTripble", 1, 6)
    };

    /// <summary>Launches the game: builds the scene into the engine's empty world, then steps its first frame.</summary>
    public static void Launch()
    {
        Build();
        Host.Step(Dt);
    }

    /// <summary>Builds the scene; its scripts wake on the next frame.</summary>
    static void Build()
    {
        Camera camera = new GameObject("Main Camera").AddComponent<Camera>();

        GameController game = new GameObject("GameController").AddComponent<GameController>();
        game.mainCamera = camera;
        game.tongtienText = Child<TextMesh>(game, "TongTien");
        game.tiencuocText = Child<TextMesh>(game, "TienCuoc");
        game.tongtienText.text = game.tiencuocText.text = "0";
        game.coinPre = Prefab("Coin", typeof(SpriteRenderer), typeof(CoinController));
        game.FireWorkPreFabs = Prefab("FireWork", typeof(ParticleSystem), typeof(CFX_AutoDestructShuriken));

        SoundController sound = new GameObject("SoundController").AddComponent<SoundController>();
        sound.sound = Child<AudioSource>(sound, "Sound");
        sound.music = Child<AudioSource>(sound, "Music");
        sound.soundIcon = Child<Image>(sound, "SoundIcon");
        sound.musicIcon = Child<Image>(sound, "MusicIcon");
        sound.shakeIcon = Child<Image>(sound, "ShakeIcon");
        sound.soundImage = Sprites("sound_on", "sound_off");
        sound.musicImage = Sprites("music_on", "music_off");
        sound.shakeImage = Sprites("shake_on", "shake_off");

        UiController ui = new GameObject("UI").AddComponent<UiController>();
        ui.Txt_money = Child<Text>(ui, "Txt_money");
        ui.win_money = Child<Text>(ui, "win_money");
        ui.Txt_wait = Child<Text>(ui, "Txt_wait");
        foreach (string name in Elements)
        {
            UIElement element = Child<UIElement>(ui, name);
            element.elementName = name;
            element.elementCategory = "Uncategorized";
            element.gameObject.SetActive(name == "PlayGame");
            if (name == "Popup") ui.popup = element.gameObject;
            if (name == "Help") ui.help = element.gameObject;
        }

        DiceController dice = new GameObject("Dia") { tag = "XocDia" }.AddComponent<DiceController>();
        dice.diceView = new[] { Child<SpriteRenderer>(dice, "Dice1"), Child<SpriteRenderer>(dice, "Dice2"), Child<SpriteRenderer>(dice, "Dice3") };
        dice.diceSprite = Sprites("dice1", "dice2", "dice3", "dice4", "dice5", "dice6");
        dice.TimeText = Child<TextMesh>(dice, "TimeText");
        dice.firework = Child<ParticleSystem>(dice, "Firework");
        dice.lacxingau = new GameObject("LacXiNgau");
        Child(dice.lacxingau, "Bowl");
        Child(dice.lacxingau, "Lid").transform.position = new Vector3(4.2f, 8f, -3f);
        dice.btnMo = new GameObject("BtnMo") { tag = "MoDia" };
        dice.btnMo.AddComponent<BtnMo>().diceController = dice;
        dice.btnLac = new GameObject("BtnLac");
        dice.txt_NhaCai = new GameObject("NhaCai");
        dice.txt_HayDatCuoc = new GameObject("HayDatCuoc");
        // Laid out for the shut bowl by the game's own DoiHinhBTN: the open button is parked below the screen.
        dice.DoiHinhBTN();

        dice.botController = new GameObject("Bot").AddComponent<BotController>();
        dice.botController.Bot = new List<BotController>();
        foreach ((string group, string prefix, int first, int last) in Spots)
        {
            GameObject groupObject = Child(dice.botController.gameObject, group);
            for (int i = first; i <= last; i++)
            {
                GameObject spot = Child(groupObject, prefix + i);
                spot.AddComponent<SpriteRenderer>().enabled = false;
                dice.botController.Bot.Add((BotController)spot.AddComponent(typeof(BotController).Assembly.GetType(prefix + i)));
            }
        }
    }

    /// <summary>Carries out one command line of the example.</summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "wait":
                Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "tap":
                Press(Find(words[1..]), 1, true);
                break;
            case "hold":
                Press(Find(words[1..^1]), Frames(float.Parse(words[^1], CultureInfo.InvariantCulture)), false);
                break;
            case "key":
                Input.keyDown = Enum.Parse<KeyCode>(words[1], true);
                Host.Step(Dt);
                break;
            case "click":
                Find(words[1..^1])?.SendMessage(words[^1]);
                break;
            case "event":
                UIManager.SendGameEvent(words[1]);
                break;
            case "ads":
                ZenSDK.instance.videoReady = words[1] == "on";
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    /// <summary>Game state, money, bet total, round total, countdown, dice, the bowl's tag and the UI elements shown.</summary>
    public static string Status()
    {
        GameController game = GameController.instance;
        DiceController dice = DiceController.Instance;
        return "state=" + game.gameState + " money=" + UiController.instance.Txt_money.text + " bet=" + game.tiencuocText.text
            + " round=" + game.tongtienText.text + " time=" + dice.TimeText.text + " dice=" + string.Join(",", dice.num)
            + " bowl=" + dice.gameObject.tag + " shown=" + string.Join(",", Elements.Where(e => GameObject.Find(e) != null));
    }

    public static void Wait(float seconds)
    {
        for (int i = Frames(seconds); i > 0 && !Host.quit; i--)
        {
            Host.Step(Dt);
        }
    }

    static int Frames(float seconds)
    {
        return (int)Math.Round(seconds / Dt);
    }

    /// <summary>
    /// The pointer held over the target for that many frames; pressed on the first when down is set.
    /// Like the engine, the host reaches only what is on screen.
    /// </summary>
    static void Press(GameObject target, int frames, bool down)
    {
        if (target == null) return;
        Camera camera = GameObject.Find("Main Camera").GetComponent<Camera>();
        Vector3 at = target.transform.position - camera.transform.position;
        if (Math.Abs(at.y) > camera.orthographicSize || Math.Abs(at.x) > camera.orthographicSize * Screen.width / Screen.height)
        {
            Console.WriteLine(target.name + " is off screen");
            return;
        }
        Input.mouseHeld = true;
        for (int i = 0; i < frames; i++)
        {
            if (down && i == 0) target.SendMessage("OnMouseDown");
            target.SendMessage("OnMouseOver");
            Host.Step(Dt);
        }
        Input.mouseHeld = false;
    }

    static GameObject Find(string[] name)
    {
        GameObject target = GameObject.Find(string.Join(" ", name));
        if (target == null) Console.WriteLine("no object named " + string.Join(" ", name) + " is shown");
        return target;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    static T Child<T>(Component owner, string name) where T : Component, new()
    {
        return Child(owner.gameObject, name).AddComponent<T>();
    }

    static GameObject Prefab(string name, params Type[] components)
    {
        GameObject prefab = new GameObject(name);
        foreach (Type type in components)
        {
            prefab.AddComponent(type);
        }
        Host.MakePrefab(prefab);
        return prefab;
    }

    static Sprite[] Sprites(params string[] names)
    {
        return names.Select(n => new Sprite(n)).ToArray();
    }
}

public static class Program
{
    /// <summary>Launches the scene, then reads one command a line and prints the status after each.</summary>
    public static void Main()
    {
        Game.Launch();
        Console.WriteLine(Game.Status());
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Game.Run(line);
            if (!Host.quit) Console.WriteLine(Game.Status());
        }
        if (!Host.quit) Application.Quit();
    }
}

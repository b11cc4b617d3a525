using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the game through the host in its own PERSISTENT_DATA_PATH folder, after the
/// engine and the game's statics are reset.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string Folder = Path.Combine(Path.GetTempPath(), "gillitest-" + Guid.NewGuid().ToString("N"));
    protected readonly StringWriter Log = new StringWriter();
    readonly TextWriter _console = Console.Out;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Folder);
        Console.SetOut(Log);
        Reset();
    }

    public void Dispose()
    {
        EngineHost.Reset();
        Console.SetOut(_console);
        try
        {
            Directory.Delete(Folder, true);
        }
        catch (IOException)
        {
        }
    }

    /// <summary>A fresh engine and fresh game statics; PlayerPrefs and the cloud file stay in Folder.</summary>
    protected static void Reset()
    {
        EngineHost.Reset();
        Singleton.Instance = new Singleton();
        Singleton.WantToUnlockMode = null;
        SoundListnerManager.isEffectOn = false;
        SoundListnerManager.isMusicOn = false;
        Gilli.IsTouchGround = false;
        DetectTargets.isHitOnTarget = false;
        AudioListener.volume = 1;
        UnityEngine.Random.InitState(1);
    }

    /// <summary>Starts the game (MainMenu), optionally over saved progress (GameData fields), and lets the services answer.</summary>
    protected static void Start(object saved = null)
    {
        Reset();
        if (saved != null)
        {
            var data = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "GameData.json")));
            data.Merge(JObject.FromObject(saved));
            PlayerPrefs.SetString("Gamedata", data.ToString());
        }
        Host.Start();
        Host.Wait(0.2f);
    }

    /// <summary>Starts the game, then plays scene in mode as the menu's Play would (tutorial off, hit-range panel seen).</summary>
    protected static void Play(string scene = "Village", string mode = "Arcade", object saved = null, int seed = 1)
    {
        var data = JObject.FromObject(new { ActivateTutorial = false, ISDandaAnimPlayed = true, ShowHitBar = true });
        if (saved != null)
        {
            data.Merge(JObject.FromObject(saved));
        }
        Start(data);
        GameDataManager.Instance.GameSetting.ChallengeMode = mode;
        UnityEngine.Random.InitState(seed);
        Singleton.Instance.SelectedEnvironment = scene;
        Singleton.Instance.LoadLevel(scene);
        Host.Wait(1.2f);
    }

    /// <summary>Lets frames pass until condition holds, at most seconds; whether it holds.</summary>
    protected static bool WaitFor(Func<bool> condition, float seconds)
    {
        for (int frame = 0; frame < seconds * 60 && !condition(); frame++)
        {
            Host.Wait(1 / 60f);
        }
        return condition();
    }

    /// <summary>Swipe down: flips the gilli up.</summary>
    protected static void Tap() => Host.Swipe(960, 600, 960, 300);

    /// <summary>Swipe up of length pixels (300: 25% power, 550: 50%, 750: 75%, 1000: 100%), after delay; dx angles it.</summary>
    protected static void Strike(float length, float delay = 2.1f, float dx = 0)
    {
        Host.Wait(delay);
        Host.Swipe(960, 50, 960 + dx, 50 + length);
    }

    protected static void Turn(float length, float dx = 0)
    {
        Tap();
        Strike(length, 2.1f, dx);
    }

    protected static Vector3 GilliAt => GameObject.Find("gilli").transform.position;

    /// <summary>How many of the three try icons are lit.</summary>
    protected static int Tries => new[] { "Tires1", "Tires2", "Tires3" }.Count(Active);

    protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    protected static GameData Data => GameDataManager.Instance.Gamedata;

    /// <summary>The progress saved in PlayerPrefs.</summary>
    protected static JObject Saved => JObject.Parse(PlayerPrefs.GetString("Gamedata"));

    /// <summary>The text shown on the object named name, or null when none is shown.</summary>
    protected static string Shown(string name)
    {
        var line = Host.Show().Split('\n').FirstOrDefault(l => l.StartsWith(name + ": "));
        return line?.Substring(name.Length + 2);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static bool Active(string name) => GameObject.Find(name) != null;

    protected static void Click(params string[] names)
    {
        foreach (var name in names)
        {
            Assert.True(Host.Click(name), "no button " + name);
        }
    }

    /// <summary>The sprite of the active Image named name.</summary>
    protected static string Sprite(string name) =>
        UnityEngine.Object.FindObjectsOfType<Image>().First(i => i.name == name).sprite.name;
}

using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's commands: what the player does, each running the frames it takes. Scenes are built
/// in the sceneLoaded handler, as a scene file would hold them.
/// </summary>
public static class Host
{
    static bool _subscribed;

    /// <summary>Loads MainMenu and runs the frame that loads it and the frame that starts it.</summary>
    public static void Start()
    {
        if (!_subscribed)
        {
            _subscribed = true;
            SceneManager.sceneLoaded += OnSceneLoaded;
        }
        SceneManager.LoadScene("MainMenu");
        EngineHost.Frame();
        EngineHost.Frame();
    }

    public static void Wait(float seconds)
    {
        EngineHost.Run(seconds);
    }

    /// <summary>Taps the active, interactable Button on the object named name, then runs a frame.</summary>
    public static bool Click(string name)
    {
        foreach (var button in UnityEngine.Object.FindObjectsOfType<Button>())
        {
            if (button.gameObject.name == name && button.isActiveAndEnabled && button.interactable)
            {
                button.onClick.Invoke();
                EngineHost.Frame();
                return true;
            }
        }
        Console.WriteLine("no active, interactable button named " + name);
        return false;
    }

    /// <summary>A finger touches at (x1, y1) and lifts at (x2, y2) on the next frame.</summary>
    public static void Swipe(float x1, float y1, float x2, float y2)
    {
        Input.SetTouch(TouchPhase.Began, new Vector2(x1, y1));
        EngineHost.Frame();
        Input.SetTouch(TouchPhase.Ended, new Vector2(x2, y2));
        EngineHost.Frame();
    }

    /// <summary>Presses a key (a KeyCode name, such as Escape) for one frame.</summary>
    public static void Key(string key)
    {
        KeyCode code;
        if (!Enum.TryParse(key, true, out code))
        {
            Console.WriteLine("no key named " + key);
            return;
        }
        Input.SetKeyDown(code);
        EngineHost.Frame();
    }

    /// <summary>Drags the active, interactable Slider on the object named name to value, then runs a frame.</summary>
    public static bool Slide(string name, float value)
    {
        foreach (var slider in UnityEngine.Object.FindObjectsOfType<Slider>())
        {
            if (slider.gameObject.name == name && slider.isActiveAndEnabled && slider.interactable)
            {
                slider.value = value;
                EngineHost.Frame();
                return true;
            }
        }
        Console.WriteLine("no active, interactable slider named " + name);
        return false;
    }

    /// <summary>The screen: the active scene, then "object: text" for each active Text and TextMesh.</summary>
    public static string Show()
    {
        var screen = new StringBuilder();
        screen.Append("scene: ").Append(SceneManager.GetActiveScene().name).Append('\n');
        foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            if (text.enabled)
            {
                Line(screen, text.transform, text.text);
            }
        }
        foreach (var mesh in UnityEngine.Object.FindObjectsOfType<TextMesh>())
        {
            Line(screen, mesh.transform, mesh.text);
        }
        var shown = screen.ToString();
        Console.Write(shown);
        return shown;
    }

    /// <summary>Runs one command line; false when it is not understood.</summary>
    public static bool Execute(string line)
    {
        var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return true;
        }
        float[] numbers;
        switch (words[0])
        {
            case "wait":
                if (Numbers(words, 1, 1, out numbers))
                {
                    Wait(numbers[0]);
                    return true;
                }
                break;
            case "click":
                if (words.Length == 2)
                {
                    return Click(words[1]);
                }
                break;
            case "swipe":
                if (Numbers(words, 1, 4, out numbers))
                {
                    Swipe(numbers[0], numbers[1], numbers[2], numbers[3]);
                    return true;
                }
                break;
            case "key":
                if (words.Length == 2)
                {
                    Key(words[1]);
                    return true;
                }
                break;
            case "slide":
                if (words.Length == 3 && Numbers(words, 2, 1, out numbers))
                {
                    return Slide(words[1], numbers[0]);
                }
                break;
            case "show":
                if (words.Length == 1)
                {
                    Show();
                    return true;
                }
                break;
        }
        Console.WriteLine("unknown command: " + line.Trim()
            + " (wait S | click NAME | swipe X1 Y1 X2 Y2 | key KEY | slide NAME VALUE | show)");
        return false;
    }

    static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        switch (scene.name)
        {
            case "MainMenu":
                MainMenuScene.Build();
                break;
            case "GameOver":
                GameOverScene.Build();
                break;
            default:
                PlayScene.Build(scene.name);
                break;
        }
    }

    static bool Numbers(string[] words, int first, int count, out float[] numbers)
    {
        numbers = new float[count];
        if (words.Length != first + count)
        {
            return false;
        }
        for (int i = 0; i < count; i++)
        {
            if (!float.TryParse(words[first + i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i]))
            {
                return false;
            }
        }
        return true;
    }

    static void Line(StringBuilder screen, Transform transform, string text)
    {
        var name = transform.name;
        if (name == "Text" && transform.parent != null)
        {
            name = transform.parent.name + "/Text";
        }
        screen.Append(name).Append(": ").Append((text ?? "").Replace("\n", " | ")).Append('\n');
    }
}

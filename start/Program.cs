// The start: it plays the engine's part for the game's scripts. It builds the scenes that the editor
// would hold (Scenes.cs), runs frames, and passes the commands read from standard input, one a line,
// to the scripts, as clicks, keys and the Android side's messages.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Load("Menu");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Execute(line);
        }
    }

    /// <summary>
    /// Destroys what DontDestroyOnLoad did not keep, builds the scene and starts it with one frame.
    /// </summary>
    public static void Load(string scene)
    {
        Action build = scene == "Menu" ? Scenes.Menu : scene == "Game" ? (Action)Scenes.Game : null;
        if (build == null)
        {
            throw new ArgumentException("no scene named " + scene);
        }
        Engine.Unload();
        build();
        Engine.Frame();
    }

    public static void Execute(string line)
    {
        string[] words = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.Length == 0 ? "" : words[0])
            {
                case "":
                    break;
                case "load":
                    Load(words[1]);
                    break;
                case "wait":
                    for (int i = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / Time.deltaTime); i > 0; i--)
                    {
                        Engine.Frame();
                    }
                    break;
                case "key":
                    Input.down = Enum.Parse<KeyCode>(words[1]);
                    Engine.Frame();
                    Input.down = null;
                    break;
                case "click":
                    Click(Find(words[1]));
                    break;
                case "active":
                    Find(words[1]).SetActive(bool.Parse(words[2]));
                    break;
                case "send":
                    Find(words[1]).SendMessage(words[2], words.Length > 3 ? words[3] : null);
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("cannot do '" + line + "': " + e.Message);
        }
    }

    /// <summary>
    /// Finds an object of the loaded scenes by name, inactive ones too.
    /// </summary>
    static GameObject Find(string name)
    {
        return Engine.objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object named " + name);
    }

    /// <summary>
    /// As the engine's event system: a button takes a click only when it is active and no CanvasGroup
    /// above it blocks input.
    /// </summary>
    static void Click(GameObject target)
    {
        bool blocked = !target.activeInHierarchy;
        for (Transform t = target.transform; t != null; t = t.parent)
        {
            CanvasGroup group = t.gameObject.GetComponent<CanvasGroup>();
            blocked |= group != null && !group.interactable;
        }
        if (blocked)
        {
            Console.WriteLine(target.name + " takes no click now");
            return;
        }
        target.GetComponent<Button>().onClick.Invoke();
    }

    /// <summary>
    /// Writes the active objects with their texts, an Image's sprite and a CanvasGroup's alpha.
    /// </summary>
    static void Show()
    {
        foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy))
        {
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            CanvasGroup group = go.GetComponent<CanvasGroup>();
            Console.WriteLine(go.name + (text != null ? " \"" + text.text + "\"" : "")
                + (image != null && image.overrideSprite != null ? " sprite=" + image.overrideSprite.name : "")
                + (group != null ? " alpha=" + group.alpha.ToString("0.##", CultureInfo.InvariantCulture) : ""));
        }
    }
}

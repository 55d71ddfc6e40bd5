// Plays the engine's part for the example and the tests: starts level 0 and runs actions, with
// frames between them, the way the engine and NGUI deliver input.
using System;
using System.Globalization;
using UnityEngine;
using UnityWP8Plugin;

public static class Player
{
    /// <summary>
    /// Whether level 0 has been loaded in the current game. Start checks it so the menu loads only
    /// once per game, and NewGame clears it.
    /// </summary>
    private static bool started;

    /// <summary>The next action other than pref, installed and screen starts the game anew.</summary>
    public static void NewGame()
    {
        // The engine calls Scenes.Build as each level loads, so the levels' objects are made in
        // code.
        Engine.levelBuilder = Scenes.Build;
        started = false;
    }

    /// <summary>Loads level 0, the main menu, as the engine does at launch, and runs its first frames.</summary>
    private static void Start()
    {
        if (started) return;
        started = true;
        Application.LoadLevel(Levels.mainMenu);
        // A tenth of a second of frames lets the menu's scripts start before the first action.
        Engine.Run(0.1f);
    }

    public static void Run(params string[] args)
    {
        for (int i = 0; i < args.Length; i++) {
            // pref, installed and screen set things up, so they may come before the menu loads and
            // change what level 0 sees at start; any other word loads the menu first.
            if (args[i] != "pref" && args[i] != "installed" && args[i] != "screen") Start();
            switch (args[i]) {
            case "tap": Press(args[++i], 0f); break;
            case "hold": Press(args[++i], Number(args[++i])); break;
            case "drag":
                GameObject go = Find(args[++i]);
                float dx = Number(args[++i]);
                // A missing object has still used up both arguments, so the next action is read
                // from the right place.
                if (!go) break;
                go.SendMessage("OnPress", true);
                Engine.Frame();
                go.SendMessage("OnDrag", new Vector2(dx, 0f));
                Engine.Frame();
                go.SendMessage("OnPress", false);
                Engine.Frame();
                break;
            case "back": Engine.PressKey(KeyCode.Escape); Engine.Frame(); break;
            case "wait": Engine.Run(Number(args[++i])); break;
            case "pref":
                string key = args[++i], value = args[++i];
                int n;
                // A value that parses as an int is saved with SetInt and any other as a string;
                // "pref Language en" saves a string, "pref Count 3" an int.
                if (int.TryParse(value, out n)) PlayerPrefs.SetInt(key, n); else PlayerPrefs.SetString(key, value);
                break;
            case "installed": AndroidDevice.installedPackages.Add(args[++i]); break;
            case "screen":
                Screen.width = (int)Number(args[++i]);
                Screen.height = (int)Number(args[++i]);
                // Before the start no frame runs; the new size is simply in place when level 0
                // loads.
                if (started) Engine.Frame();
                break;
            case "show": Show(); break;
            case "guid":
                Console.WriteLine("WP8.IsGuidEqual: " + WP8.IsGuidEqual(args[++i], args[++i]) + "; " + WP8.GetDeviceName);
                break;
            default: Console.WriteLine("Unknown action: " + args[i]); break;
            }
        }
        // This also loads the menu when the arguments are empty or only set-up words, so every run
        // shows the game.
        Start();
    }

    /// <summary>
    /// InvariantCulture makes "1.5" parse the same whatever the machine's locale.
    /// </summary>
    private static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    private static GameObject Find(string name)
    {
        GameObject go = GameObject.Find(name);
        if (!go) Console.WriteLine("No active object " + name);
        return go;
    }

    /// <summary>Press, hold for secs, release and click, as NGUI sends them.</summary>
    private static void Press(string name, float secs)
    {
        GameObject go = Find(name);
        if (!go) return;
        go.SendMessage("OnPress", true);
        Engine.Frame();
        // For tap, secs is 0 and no extra time passes. For hold, the time lets MyButton's Update
        // see the press last and send its long-click message before the release.
        Engine.Run(secs);
        go.SendMessage("OnPress", false);
        // The click follows the release, and MyButton sends its click message only when
        // longClickSecs is 0.
        go.SendMessage("OnClick");
        Engine.Frame();
    }

    private static void Show()
    {
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>()) {
            string line = go.name + " at " + go.transform.position + " scale " + go.transform.localScale;
            UIWidget widget = go.GetComponent<UIWidget>();
            if (widget) line += " alpha " + widget.alpha;
            UILabel label = go.GetComponent<UILabel>();
            if (label) line += " text \"" + label.text + "\"";
            Console.WriteLine(line);
        }
    }
}

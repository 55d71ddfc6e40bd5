using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game anew as the example does, with what it prints captured.
/// </summary>
public static class Game
{
    private static StringWriter log;

    /// <summary>A fresh launch: no objects, no prefs, no installed apps; the menu starts at the first action.</summary>
    public static void Reset()
    {
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>()) UnityEngine.Object.Destroy(go);
        Engine.Frame();
        PlayerPrefs.DeleteAll();
        AndroidDevice.installedPackages.Clear();
        Params.Put("CameraPosX", 0f);
        Params.Put("CurrentResName", null);
        Screen.width = 1280;
        Screen.height = 800;
        log = new StringWriter();
        Console.SetOut(log);
        Player.NewGame();
    }

    public static string Start(params string[] actions)
    {
        Reset();
        return Run(actions);
    }

    /// <summary>Runs the actions and gives all that was printed since Reset.</summary>
    public static string Run(params string[] actions)
    {
        Player.Run(actions);
        return log.ToString();
    }

    public static T Get<T>(string name) where T : class
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static bool IsShown(string name)
    {
        return GameObject.Find(name) != null;
    }

    /// <summary>Writes an 8 kHz mono 8-bit sound of secs under Resources/path.wav; the test deletes it.</summary>
    public static string WriteWav(string path, float secs)
    {
        int size = (int)(secs * 8000);
        string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        using (BinaryWriter w = new BinaryWriter(File.Create(file))) {
            w.Write("RIFF".ToCharArray()); w.Write(36 + size); w.Write("WAVEfmt ".ToCharArray());
            w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8);
            w.Write("data".ToCharArray()); w.Write(size); w.Write(new byte[size]);
        }
        return file;
    }
}

using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a clean player with its own data folder.</summary>
public abstract class EngineTest : IDisposable
{
    protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected EngineTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", DataPath);
        Application.printLogs = false;
        Engine.Reset();
    }

    /// <summary>What the action prints on the console (the stand-ins print there).</summary>
    protected static string Printed(Action action)
    {
        TextWriter old = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        try { action(); }
        finally { Console.SetOut(old); }
        return writer.ToString();
    }

    /// <summary>The object at the end of a path of names ("Mission2/Star1"), active ones first.</summary>
    protected static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        foreach (Transform t in Engine.Roots.SelectMany(r => r.GetComponentsInChildren<Transform>(true)).OrderBy(t => t.gameObject.activeInHierarchy ? 0 : 1))
        {
            Transform p = t;
            int i = names.Length - 1;
            for (; i >= 0 && p != null && p.name == names[i]; i--) p = p.parent;
            if (i < 0) return t.gameObject;
        }
        throw new ArgumentException("no object " + path);
    }

    protected static T Get<T>(string path) { return Find(path).GetComponent<T>(); }
    /// <summary>A player's tap: nothing happens on a hidden or non-interactable button.</summary>
    protected static void Click(string path) { Get<Button>(path).OnPointerClick(new PointerEventData(null)); }

    public void Dispose()
    {
        Engine.Reset();
        try { Directory.Delete(DataPath, true); } catch (IOException) { }
        // The game appends its save file names to the folder path without a separator.
        foreach (string file in Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(DataPath) + "*")) File.Delete(file);
    }
}

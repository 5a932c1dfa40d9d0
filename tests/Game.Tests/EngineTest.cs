using System;
using System.IO;
using UnityEngine;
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

    public void Dispose()
    {
        Engine.Reset();
        try { Directory.Delete(DataPath, true); } catch (IOException) { }
        // The game appends its save file names to the folder path without a separator.
        foreach (string file in Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(DataPath) + "*")) File.Delete(file);
    }
}

// Stand-in for the analytics service FireBaseAnalyticsManager: prints each event instead of sending it.
using System;

/// <summary>Always there (no scene object needed), so every caller's _instance is set.</summary>
public class FireBaseAnalyticsManager
{
    public static readonly FireBaseAnalyticsManager _instance = new FireBaseAnalyticsManager();

    FireBaseAnalyticsManager() { }

    public void AnalyticsLevelStart(string level, int state)
    {
        Console.WriteLine("analytics: level " + level + " " + state);
    }
}

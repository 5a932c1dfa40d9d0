// Stand-in for Unity Ads (UnityEngine.Advertisements): always ready; Show prints and reports the ad watched to its end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Finished, Skipped, Failed }

    public class ShowOptions
    {
        /// <summary>Told how the ad ended; here always ShowResult.Finished.</summary>
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        const string DefaultPlacement = "default";

        public static bool IsReady() { return true; }
        public static bool IsReady(string placementId) { return true; }

        public static void Show() { Show(DefaultPlacement, null); }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("ad shown: unity " + (placementId ?? DefaultPlacement));
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}

// Stand-in for the Google Mobile Ads SDK's own work in the background: a hidden object, kept across scene loads, that completes ad loads on the next frame.
using System;
using System.Collections;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Runs the stand-in ads' loads as coroutines. One is made when an ad first needs it; it lives
    /// across scene loads, and an engine reset (tests) destroys it with every pending load, so the
    /// next one starts clean, with a new rewarded-video singleton.
    /// </summary>
    internal sealed class AdRunner : MonoBehaviour
    {
        static AdRunner s_Current;
        internal RewardBasedVideoAd m_RewardedVideo;
        /// <summary>Set by a test: interstitial loads fail, as with no fill or no network.</summary>
        internal bool m_NoFill;

        internal static AdRunner Current
        {
            get
            {
                if (s_Current == null)
                {
                    var go = new GameObject("GoogleMobileAds");
                    go.hideFlags = HideFlags.HideAndDontSave;
                    DontDestroyOnLoad(go);
                    s_Current = go.AddComponent<AdRunner>();
                }
                return s_Current;
            }
        }

        /// <summary>Calls done on the next frame (the coroutine step after this one).</summary>
        internal static void NextFrame(Action done) { Current.StartCoroutine(AfterOneFrame(done)); }

        static IEnumerator AfterOneFrame(Action done)
        {
            yield return null;
            done();
        }
    }
}

// Stand-in for GoogleMobileAds.Api.InterstitialAd: a load completes (or, with a test's no fill, fails) on the next frame; Show prints and reports the ad closed.
using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// One load serves one Show, as in the SDK. No constructor without arguments, so the scene fill
    /// leaves an InterstitialAd field null.
    /// </summary>
    public class InterstitialAd
    {
        readonly string m_AdUnitId;
        bool m_Loading, m_Loaded, m_Destroyed;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { m_AdUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            if (m_Loading || m_Loaded || m_Destroyed) return;
            m_Loading = true;
            AdRunner.NextFrame(() =>
            {
                m_Loading = false;
                if (m_Destroyed) return;
                if (AdRunner.Current.m_NoFill) { OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs()); return; }
                m_Loaded = true;
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        public bool IsLoaded() { return m_Loaded && !m_Destroyed; }

        /// <summary>Shows a loaded ad, which the player watches to its end; not loaded: nothing.</summary>
        public void Show()
        {
            if (!IsLoaded()) return;
            m_Loaded = false;
            Console.WriteLine("ad shown: interstitial " + m_AdUnitId);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() { m_Destroyed = true; m_Loaded = false; }
    }
}

// Stand-in for GoogleMobileAds.Api.RewardBasedVideoAd: a load completes on the next frame; Show prints, rewards, then reports the ad closed.
using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The one rewarded-video ad (Instance). One load serves one Show. The constructor takes the
    /// runner it belongs to (and so none without arguments, which keeps the scene fill from making
    /// a stray one for a RewardBasedVideoAd field).
    /// </summary>
    public class RewardBasedVideoAd
    {
        string m_AdUnitId;
        bool m_Loading, m_Loaded;

        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        RewardBasedVideoAd(AdRunner runner) { runner.m_RewardedVideo = this; }

        public static RewardBasedVideoAd Instance
        {
            get
            {
                AdRunner runner = AdRunner.Current;
                return runner.m_RewardedVideo ?? new RewardBasedVideoAd(runner);
            }
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            m_AdUnitId = adUnitId;
            if (m_Loading || m_Loaded) return;
            m_Loading = true;
            AdRunner.NextFrame(() =>
            {
                m_Loading = false;
                m_Loaded = true;
            });
        }

        public bool IsLoaded() { return m_Loaded; }

        /// <summary>Shows a loaded ad, watched to its end: rewarded, then closed. Not loaded: nothing.</summary>
        public void Show()
        {
            if (!m_Loaded) return;
            m_Loaded = false;
            Console.WriteLine("ad shown: rewarded " + m_AdUnitId);
            OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}

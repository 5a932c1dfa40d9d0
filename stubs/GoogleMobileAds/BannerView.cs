// Stand-in for GoogleMobileAds.Api.BannerView: a load completes on the next frame and the banner counts as shown.
using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// No constructor without arguments, on purpose: the scene fill then leaves a BannerView field
    /// null, as the inspector does, and Ads_Manager.RequestBanner makes a real one. The position is
    /// the game's GoogleMobileAds.Api.AdPosition (src/GoogleMobileAds/Api), which this project
    /// cannot name (the game builds on the stubs), so it is taken as an Enum.
    /// </summary>
    public class BannerView
    {
        readonly string m_AdUnitId;
        bool m_Loading, m_Destroyed;

        public BannerView(string adUnitId, AdSize adSize, Enum position) { m_AdUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            if (m_Loading || m_Destroyed) return;
            m_Loading = true;
            AdRunner.NextFrame(() =>
            {
                m_Loading = false;
                if (!m_Destroyed) Console.WriteLine("ad shown: banner " + m_AdUnitId);
            });
        }

        public void Destroy() { m_Destroyed = true; }
    }
}

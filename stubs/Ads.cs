// Stand-ins for the Unity Ads and AdMob SDKs, with only the calls that MyAds makes: no network and
// no real ad. An interstitial is ready once the SDK was initialised or requested with a non-empty
// id, and showing it prints a line naming the network.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool ready;

        public static void Initialize(string gameId)
        {
            ready = !string.IsNullOrEmpty(gameId);
        }

        public static bool IsReady()
        {
            return ready;
        }

        public static void Show()
        {
            Console.WriteLine("[ad] Unity interstitial shown");
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = !string.IsNullOrEmpty(adUnitId);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Console.WriteLine("[ad] AdMob interstitial shown");
        }
    }
}

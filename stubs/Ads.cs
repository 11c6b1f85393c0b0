// Stand-ins for the ad SDKs the scripts call: Unity Ads (UnityEngine.Advertisements), AdMob (admob),
// Heyzap and StartApp. There is no ad network here: each call is printed, and no ad is ready or
// available unless a test's own call sets it so.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool ready;

        public static bool IsReady()
        {
            MonoBehaviour.print("Unity Ads: IsReady " + ready);
            return ready;
        }

        /// <summary>
        /// Plays nothing, ready or not, and only prints; the Unity Ads SDK plays an ad.
        /// </summary>
        public static void Show() => MonoBehaviour.print("Unity Ads: Show");
    }
}

namespace admob
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize(-1, -2);
        public static readonly AdSize MediumRectangle = new AdSize(300, 250);
        public readonly int width, height;

        public AdSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public override string ToString() => this == SmartBanner ? "SmartBanner" : width + "x" + height;
    }

    public static class AdPosition
    {
        public const string TOP_CENTER = "TOP_CENTER";
        public const string BOTTOM_CENTER = "BOTTOM_CENTER";
        public const string BOTTOM_RIGHT = "BOTTOM_RIGHT";
    }

    public class Admob
    {
        static readonly Admob instance = new Admob();
        // The banner on show, null when there is none.
        public AdSize bannerSize;
        public string bannerPosition;
        public bool interstitialReady;

        public static Admob Instance() => instance;

        public void showBannerRelative(AdSize size, string position, int marginY, string instanceName)
        {
            bannerSize = size;
            bannerPosition = position;
            MonoBehaviour.print($"AdMob: banner {instanceName} {size} at {position}");
        }

        public void removeBanner(string instanceName)
        {
            bannerSize = null;
            bannerPosition = null;
            MonoBehaviour.print("AdMob: remove banner " + instanceName);
        }

        public bool isInterstitialReady()
        {
            MonoBehaviour.print("AdMob: interstitial ready " + interstitialReady);
            return interstitialReady;
        }

        public void showInterstitial() => MonoBehaviour.print("AdMob: show interstitial");
        public void loadInterstitial() => MonoBehaviour.print("AdMob: load interstitial");
    }
}

namespace Heyzap
{
    public static class HZInterstitialAd
    {
        public static bool available;

        public static bool IsAvailable()
        {
            MonoBehaviour.print("Heyzap: available " + available);
            return available;
        }

        public static void fetch() => MonoBehaviour.print("Heyzap: fetch");
        public static void show() => MonoBehaviour.print("Heyzap: show");
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void init() => MonoBehaviour.print("StartApp: init");
        public static void showSplash() => MonoBehaviour.print("StartApp: show splash");
        public static void loadAd() => MonoBehaviour.print("StartApp: load ad");
        public static void showAd() => MonoBehaviour.print("StartApp: show ad");
    }
}

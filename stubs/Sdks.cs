// Stand-ins for the SDKs the game calls, which can't be had here. ConsoliAds (ads) and
// GameAnalytics (analytics) are services that are not rebuilt: they show and send nothing and
// only record what they were asked. AppStore is the app store's billing: it answers unpaid, and
// only a test's own call to PayNextPurchase lets one purchase through. bl_MiniMap is the minimap
// asset, a renderer: only the static the game sets and reads.
using System.Collections.Generic;
using UnityEngine;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public bool initialized, bannerShown;
    /// <summary>The scene index of each interstitial asked for, in order.</summary>
    public readonly List<int> interstitials = new List<int>();

    public void initialize(bool userConsent) { initialized = true; }
    public void ShowInterstitial(int sceneIndex) { interstitials.Add(sceneIndex); }
    public void ShowBanner(int sceneIndex) { bannerShown = true; }
    public void HideBanner() { bannerShown = false; }
}

namespace ConsoliDLL
{
    /// <summary>Genral imports the SDK's namespace and uses nothing in it.</summary>
    public static class Placeholder { }
}

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static bool initialized;
        public static void Initialize() { initialized = true; }
    }
}

public static class AppStore
{
    static bool payNext;

    /// <summary>For tests only: the next purchase is paid.</summary>
    public static void PayNextPurchase() { payNext = true; }

    public static bool Buy(string productId)
    {
        bool paid = payNext;
        payNext = false;
        return paid;
    }
}

public class bl_MiniMap : MonoBehaviour
{
    public static int i;
}

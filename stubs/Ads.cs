// Stand-ins for the ad SDKs (Chartboost, AdMob's Ads_Manager, the display AdController): no network;
// each keeps whether its ad was cached, requested or loaded and prints what it would show.
using System;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new();
        public override string ToString() => "Default";
    }

    public static class Chartboost
    {
        public static bool cached;
        public static int shown;
        public static void cacheInterstitial(CBLocation location) => cached = true;

        public static void showInterstitial(CBLocation location)
        {
            shown++;
            Console.WriteLine($"Chartboost interstitial at {location}{(cached ? "" : " (none cached)")}");
        }
    }
}

public static class Ads_Manager
{
    public static bool requested;
    public static int shown;
    public static void ADMOB_INT_REQUEST() => requested = true;

    public static void ShowInterstitial()
    {
        shown++;
        Console.WriteLine("AdMob interstitial" + (requested ? "" : " (none requested)"));
    }
}

public static class AdController
{
    public const int TYPE_DISPLAY = 1;
    public static string sectionId;
    public static bool loaded;
    public static void initAdWithSectionId(string id, int type) => sectionId = id;

    public static void loadAd()
    {
        loaded = true;
        Console.WriteLine("Display ad for section " + sectionId);
    }
}

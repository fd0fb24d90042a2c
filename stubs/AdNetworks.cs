// Stand-ins for the ad networks' SDKs (Heyzap, Unity Ads, AdMob, AppLovin), not the SDKs: no network
// is reached and no ad is shown. Each network holds one interstitial or none: its fetch, load or
// preload call loads one, and its show call logs which network showed it and unloads it. None is
// loaded at the start; Unity Ads, which nothing here loads, is never ready.
using System;

class Interstitial
{
    readonly string network;
    public bool loaded { get; private set; }

    public Interstitial(string network)
    {
        this.network = network;
    }

    public void Load() => loaded = true;

    public void Show()
    {
        if (loaded)
            Console.WriteLine(network + ": interstitial shown");
        loaded = false;
    }
}

namespace Heyzap
{
    public static class HZInterstitialAd
    {
        static readonly Interstitial ad = new Interstitial("Heyzap");

        public static bool IsAvailable() => ad.loaded;

        public static void fetch() => ad.Load();

        public static void show() => ad.Show();
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static readonly Interstitial ad = new Interstitial("Unity Ads");

        public static bool IsReady() => ad.loaded;

        public static void Show() => ad.Show();
    }
}

namespace admob
{
    public class Admob
    {
        static readonly Admob instance = new Admob();
        readonly Interstitial ad = new Interstitial("AdMob");

        public static Admob Instance() => instance;

        public bool isInterstitialReady() => ad.loaded;

        public void showInterstitial() => ad.Show();

        public void loadInterstitial() => ad.Load();
    }
}

public static class AppLovin
{
    static readonly Interstitial ad = new Interstitial("AppLovin");

    public static bool IsIncentInterstitialReady() => ad.loaded;

    public static void ShowInterstitial() => ad.Show();

    public static void PreloadInterstitial() => ad.Load();
}

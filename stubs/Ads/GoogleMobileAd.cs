// Stand-in for the Google Mobile Ad plugin: no ad network here; banners keep their shown state, an interstitial loads only when a test loads one.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GADBannerSize { SMART_BANNER }

public enum GADInAppResolution { Default }

public class GoogleMobileAdBanner
{
    public GoogleMobileAdBanner(int id, TextAnchor anchor) { this.id = id; this.anchor = anchor; }

    public int id { get; private set; }
    public bool ShowOnLoad = true;
    public event Action<GoogleMobileAdBanner> OnLoadedAction;

    public void Show() { IsShown = true; }
    public void Hide() { IsShown = false; }

    // Host side (stand-in only): where the banner sits and whether it is on screen.
    public TextAnchor anchor { get; private set; }
    public bool IsShown { get; private set; }
}

public static class GoogleMobileAd
{
    static int nextBannerId;

    static GoogleMobileAd()
    {
        Host.Resetting += () =>
        {
            IsInited = false;
            IsInterstitialReady = false;
            InterstitialsShown = 0;
            nextBannerId = 0;
            Banners.Clear();
            OnInterstitialClosed = null;
            OnInterstitialLoaded = null;
            OnAdInAppRequest = null;
        };
    }

    public static event Action OnInterstitialClosed;
    public static event Action OnInterstitialLoaded;
    public static event Action<string> OnAdInAppRequest;

    public static bool IsInited { get; private set; }
    public static bool IsInterstitialReady { get; private set; }

    public static void Init() { IsInited = true; }

    public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        GoogleMobileAdBanner banner = new GoogleMobileAdBanner(++nextBannerId, anchor);
        Banners.Add(banner);
        return banner;
    }

    public static void DestroyBanner(int id) { Banners.RemoveAll(b => b.id == id); }

    public static void StartInterstitialAd() { }

    /// <summary>Asks for an interstitial; offline, none arrives.</summary>
    public static void LoadInterstitialAd() { }

    /// <summary>Shows a loaded interstitial: it is used up and reported closed at once.</summary>
    public static void ShowInterstitialAd()
    {
        if (!IsInterstitialReady)
            return;
        IsInterstitialReady = false;
        InterstitialsShown++;
        if (OnInterstitialClosed != null)
            OnInterstitialClosed();
    }

    public static void RecordInAppResolution(GADInAppResolution resolution) { }

    // Host side (stand-in only): an interstitial arrives; raises OnInterstitialLoaded.
    public static void LoadInterstitialForTest()
    {
        IsInterstitialReady = true;
        if (OnInterstitialLoaded != null)
            OnInterstitialLoaded();
    }

    // Host side (stand-in only): the banners not destroyed, and how many interstitials were shown.
    public static readonly List<GoogleMobileAdBanner> Banners = new List<GoogleMobileAdBanner>();
    public static int InterstitialsShown { get; private set; }
}

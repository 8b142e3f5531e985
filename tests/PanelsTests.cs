/*
 * Checks the outdoor panels, the back key, the ad manager and reminders in the home scene. Back
 * presses Escape and runs one frame, and Banner finds the banner at a given anchor. The back key
 * closes the topmost panel first, then the naming panel, and only then opens the exit panel. Open
 * panels stop time, which comes back when they close or the game quits. Trips to the mini-games
 * show a ready interstitial on a random draw from the HUD but every time from the outdoor view,
 * and a scene change waits until the ad closes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class PanelsTests
{
    static string Scene()
    {
        return SceneManager.GetActiveScene().name;
    }

    static void Back()
    {
        Host.PressKey(KeyCode.Escape);
        Host.Step();
    }

    static GoogleMobileAdBanner Banner(TextAnchor anchor)
    {
        return GoogleMobileAd.Banners.Find(b => b.anchor == anchor);
    }

    [Fact]
    public void Job13_RateShareStoreLinksAndTheBackKeyClosingTheTopPanelThenQuit()
    {
        TestHost.Fresh();
        UIHUD hud = TestHost.Home();
        UIOutDoor outdoor = UIOutDoor.instance;
        // The store link is built from the app's own bundle identifier, which rating and sharing
        // both use.
        string store = "market://details?id=" + Host.BundleIdentifier;

        outdoor.ShowRatePanel();
        // An open rate panel pauses the game, and closing it with back sets the time scale back to
        // 1.
        Assert.Equal(0f, Time.timeScale);
        Back();
        Assert.False(outdoor.RatePanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // The first-launch naming panel is still open behind it.
        Assert.True(hud.LoadName.gameObject.activeSelf);

        // The living room opens the same rate panel as the outdoor view.
        UILivingRoom.instance.ShowRatePanel();
        Assert.True(outdoor.RatePanel.activeSelf);
        outdoor.Rate();
        Assert.Equal(store, Host.LastUrl);
        Assert.False(outdoor.RatePanel.activeSelf);
        outdoor.ShowRatePanel();
        outdoor.Share();
        Assert.Contains(store, UM_ShareUtility.LastShareMessage);
        Assert.False(outdoor.RatePanel.activeSelf);
        outdoor.ClickMoreApp("16");
        Assert.Equal("market://details?id=com.pet.go", Host.LastUrl);

        outdoor.ShowExitPanel();
        // Back presses go in order: close the exit panel, close the naming panel, then open the
        // exit panel again with time paused.
        Back();
        Assert.False(outdoor.ExitPanel.activeSelf);
        Back();
        Assert.False(hud.LoadName.gameObject.activeSelf);
        Back();
        Assert.True(outdoor.ExitPanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);

        outdoor.Exit();
        Assert.True(Host.QuitRequested);
        Assert.Equal(1f, Time.timeScale);
        // Quitting restores time and removes every banner.
        Assert.Empty(GoogleMobileAd.Banners);
    }

    [Fact]
    public void Job17_MiniGamesFirstWithoutAdThenOneDrawInThreeShowsIt()
    {
        TestHost.Fresh();
        UIHUD hud = TestHost.Home();
        GoogleMobileAd.LoadInterstitialForTest();
        hud.SmallGames();
        Host.Step();
        Assert.Equal("Games", Scene());
        // Going to the mini-games records the scene it came from, and the first trip shows no ad
        // and hides the bottom banner.
        Assert.Equal("GameScene", PlayerPrefs.GetString("PreviousScene"));
        Assert.Equal(0, GoogleMobileAd.InterstitialsShown);
        Assert.False(Banner(TextAnchor.LowerCenter).IsShown);

        // Later trips show a ready interstitial on one draw in three: over thirty trips some show it
        // and some don't (all alike would happen with odds below one in a hundred thousand).
        hud = TestHost.Home();
        for (int i = 0; i < 30; i++)
        {
            GoogleMobileAd.LoadInterstitialForTest();
            hud.SmallGames();
        }
        Assert.InRange(GoogleMobileAd.InterstitialsShown, 1, 29);
        Host.Run(0.2f);
        Assert.Equal("Games", Scene());
        int shown = GoogleMobileAd.InterstitialsShown;

        TestHost.Home();
        GoogleMobileAd.LoadInterstitialForTest();
        // From the outdoor view, a ready interstitial shows every time.
        UIOutDoor.instance.SmallGames();
        Assert.Equal(shown + 1, GoogleMobileAd.InterstitialsShown);
        Host.Run(0.2f);
        Assert.Equal("Games", Scene());
    }

    [Fact]
    public void Job18_BannersFollowThePanelsInterstitialsLeadToTheNextSceneVideosPlay()
    {
        TestHost.Fresh();
        UIHUD hud = TestHost.Home();
        Host.Run(0.2f);
        MobileAdsManager ads = MobileAdsManager.main;
        GoogleMobileAdBanner down = Banner(TextAnchor.LowerCenter);
        GoogleMobileAdBanner up = Banner(TextAnchor.UpperCenter);
        Assert.True(down.IsShown);

        // The food shop hides both banners, and leaving it shows the top one.
        hud.ButtonFood();
        Assert.False(down.IsShown || up.IsShown);
        UIFoodShop.instance.ButtonExit();
        Assert.True(up.IsShown);

        Advertisement.MakeReady("Video");
        Assert.True(ads.isVideoAdReady());
        ads.ShowVideoAd();
        Assert.Equal("Video", Advertisement.LastShown);

        string sceneAtClose = null;
        // Records the scene when the ad closes, so the load of Games must wait until afterwards.
        GoogleMobileAd.OnInterstitialClosed += () => sceneAtClose = Scene();
        GoogleMobileAd.LoadInterstitialForTest();
        ads.ShowInterstitialAds("Games");
        Assert.Equal(1, GoogleMobileAd.InterstitialsShown);
        Assert.Equal("GameScene", sceneAtClose);
        Host.Run(0.2f);
        Assert.Equal("Games", Scene());
        // The same ads manager is still in use after the scene change.
        Assert.Same(ads, MobileAdsManager.main);

        // None ready: the next scene loads at once.
        ads.ShowInterstitialAds("GameScene");
        Host.Run(0.2f);
        Assert.Equal("GameScene", Scene());
        Assert.Equal(1, GoogleMobileAd.InterstitialsShown);
    }

    [Fact]
    public void Job19_TheThreeRemindersReplaceEarlierOnes()
    {
        TestHost.Fresh();
        AndroidNotificationManager notes = SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance;
        notes.ScheduleLocalNotification("Old", "Old", 60);
        TestHost.Home();
        // The old reminder is replaced by three new ones at 1, 3 and 5 days, counted in seconds.
        Assert.Equal(new[] { 86400, 259200, 432000 }, notes.Scheduled.Select(n => n.seconds));
        // The second reminder uses the default pet name Puppy.
        Assert.Equal("Puppy is hungry!", notes.Scheduled[1].message);
    }
}

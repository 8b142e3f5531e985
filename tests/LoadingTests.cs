using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoadingTests
{
    /// <summary>The ad hub kept from an earlier scene, then the program's loading screen opened for "GameScene".</summary>
    static LoadingSceneManager OpenLoadingScreen()
    {
        Make.AdsHub();
        Host.Scenes[LoadingSceneManager.LoadingScreenSceneName] = StartScenes.Loading;
        LoadingSceneManager.LoadScene("GameScene");
        Host.Step();
        return LoadingSceneManager.main;
    }

    static void StepUntil(Func<bool> done, float seconds)
    {
        // For example, 2 seconds gives (int)(2 × 30) = 60 frames, and the final assert fails if
        // the condition still is not met.
        for (int n = (int)(seconds * 30f); n > 0 && !done(); n--)
        {
            Host.Step();
        }
        Assert.True(done());
    }

    [Fact]
    public void Job21_LoadingFillsTheBarFadesShowsTheAdAndEntersTheScene()
    {
        TestHost.Fresh();
        bool entered = false;
        Host.Scenes["GameScene"] = () => entered = true;
        GoogleMobileAd.LoadInterstitialForTest();

        LoadingSceneManager m = OpenLoadingScreen();
        Image bar = m.LoadingProgressBar.GetComponent<Image>();
        Image fader = m.Fader;
        // The fader only turns on after the bar is full and the interstitial has shown.
        StepUntil(() => fader.gameObject.activeSelf, 2f);

        Assert.Equal(1f, bar.fillAmount);
        Assert.Equal(1, GoogleMobileAd.InterstitialsShown);
        Assert.True(PlayerPrefsKey.IsShowAdsBefore);
        Assert.False(entered);
        // The scene is entered only once the fader reaches full alpha.
        StepUntil(() => entered, 1f);
        Assert.Equal(1f, fader.color.a);
        Assert.Equal("GameScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Loading_WithoutAnAdEntersAndDropsItsAdHandler()
    {
        TestHost.Fresh();
        bool entered = false;
        Host.Scenes["GameScene"] = () => entered = true;
        // The promoted app is installed, so the one-in-three promo branch enters at once too.
        AndroidNativeUtility.InstalledPackages.Add("com.friends.catbubble");

        OpenLoadingScreen();
        StepUntil(() => entered, 3f);
        // An ad loaded after entering must not show, so the loading screen's ad handler is gone.
        GoogleMobileAd.LoadInterstitialForTest();

        Assert.Equal(0, GoogleMobileAd.InterstitialsShown);
        Assert.False(PlayerPrefsKey.IsShowNativeMore);
    }

    [Fact]
    public void MoreGamesPromo_ShowsTheStoreLinkAndEntersOnClose_OrEntersWhenInstalled_RotatingTheApp()
    {
        TestHost.Fresh();
        bool entered = false;
        Host.Scenes["GameScene"] = () => entered = true;
        LoadingSceneManager m = OpenLoadingScreen();
        Host.Step();
        // The banner is shown first so the promo's hiding of it can be checked.
        MobileAdsManager.main.ShowBannerAds(TextAnchor.LowerCenter);

        m.MoreGamesPanel.SetActive(true);
        UIMoreGames more = m.MoreGamesPanel.GetComponent<UIMoreGames>();
        Assert.True(more.MorePanel[0].activeSelf);
        Assert.True(more.ClickButton.activeSelf && more.CloseButton.activeSelf);
        // Opening the promo hides every banner and sets the promo flag, and closing it clears the
        // flag and enters the game.
        Assert.True(PlayerPrefsKey.IsShowNativeMore);
        Assert.DoesNotContain(GoogleMobileAd.Banners, b => b.IsShown);
        more.ClickDownLoad();
        Assert.Equal("market://details?id=com.friends.catbubble", Host.LastUrl);
        more.CloseMore();
        Assert.False(m.MoreGamesPanel.activeSelf);
        Assert.False(PlayerPrefsKey.IsShowNativeMore);
        StepUntil(() => entered, 0.2f);

        // Next launch: the second app is promoted; it is installed, so the game is entered.
        entered = false;
        // Marks this as a fresh first load so the promo runs again.
        PlayerPrefsKey.IsFirstLoad = true;
        AndroidNativeUtility.InstalledPackages.Add("com.forestfruit.crush");
        m = OpenLoadingScreen();
        Host.Step();
        m.MoreGamesPanel.SetActive(true);
        // The promoted app is installed, so the panel shuts itself at once and the game is
        // entered, with the saved link index moving to 2.
        Assert.False(m.MoreGamesPanel.activeSelf);
        StepUntil(() => entered, 0.2f);
        Assert.Equal(2, PlayerPrefs.GetInt("MoreGameLink", 0));
    }
}

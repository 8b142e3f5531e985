/*
 * Drives the mini-game hub scene, reached from the HUD or loaded directly by Visit. The first test
 * covers the day record, the full list once a new year is seen, the promoted top link, open or
 * download states that depend on installed packages, link handling and the back key. The energy
 * tests show how sleep gates the jump game: a low value opens the no-energy panel, which offers
 * coins when there are at least 100 and a rewarded video otherwise, and each refill adds 50,
 * capped at 100.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class HubTests
{
    static UIGames Visit()
    {
        SceneManager.LoadScene("Games");
        Host.Run(0.1f);
        // One tenth of a second lets the scene start before its UIGames is looked up.
        return UnityEngine.Object.FindObjectOfType<UIGames>();
    }

    [Fact]
    public void Job20_HubListsGamesByDayOpensLinksChecksEnergyAndGoesBack()
    {
        TestHost.Fresh();
        TestHost.Home().SmallGames();
        Host.Run(0.1f);
        UIGames games = UnityEngine.Object.FindObjectOfType<UIGames>();
        Assert.Equal(DateTime.Now.DayOfYear, PlayerPrefs.GetInt("SaveDayFirst"));
        Assert.True(games.ScrowllView.activeSelf);
        Assert.False(games.ScrowllViewFull.activeSelf);
        Assert.False(games.TopBanner.activeSelf);

        // A saved year earlier than this one makes the hub show the full list, and the stored top
        // link index 2 is shown and then reset to 0.
        PlayerPrefs.SetInt("SaveYearFirst", DateTime.Now.Year - 1);
        PlayerPrefs.SetInt("TopLinkGames", 2);
        // With this package installed, entry 1 offers Open and entry 0 offers a download.
        AndroidNativeUtility.InstalledPackages.Add("com.pet.go");
        games = Visit();
        Assert.False(games.ScrowllView.activeSelf);
        Assert.True(games.ScrowllViewFull.activeSelf);
        Assert.True(games.TopLinkGames[2].activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("TopLinkGames"));
        Assert.True(games.SetState[0].DownLoadSprite.activeSelf);
        Assert.True(games.SetState[1].OpenSprite.activeSelf);
        Assert.False(games.SetState[1].DownLoadSprite.activeSelf);

        // Link 2 is installed, so it is started directly, while link 6 is not, so its download
        // panel opens with the game's name.
        games.OpenGameLink("2");
        Assert.Equal("com.pet.go", AndroidNativeUtility.LastStartedPackage);
        games.OpenGameLink("6");
        Assert.True(games.DownLoadSet.DownLoadPanel.activeSelf);
        Assert.Equal("Pet Mania", games.DownLoadSet.GameName.text);
        games.OpenGameLinkInstall("11");
        Assert.Equal("market://details?id=com.friends.catbubble", Host.LastUrl);

        Host.PressKey(KeyCode.Escape);
        Host.Run(0.2f);
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);

        games = Visit();
        PlayerPrefsKey.SetStateSleepData(20f);
        games.SelectGames("Jump");
        Assert.True(games.NoEnergyPanel.activeSelf);
        Assert.True(games.CostCoin.activeSelf);
        Assert.False(games.Video.activeSelf);
        // The jump scene gets an empty handler so that loading it succeeds.
        Host.Scenes["Jump"] = () => { };
        // Paying costs all 100 coins, raises sleep from 20 to 70, closes the panel and moves on to
        // the jump scene.
        games.BuyEnergy();
        Assert.Equal(0, PlayerPrefsKey.GetGameCoins());
        Assert.Equal(70f, PlayerPrefsKey.GetStateSleepData());
        Assert.False(games.NoEnergyPanel.activeSelf);
        Host.Run(0.2f);
        Assert.Equal("Jump", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Energy_ThirtyBlocksAVideoAddsFiftyCappedAtAHundredAndCoinsMustReachAHundred()
    {
        TestHost.Fresh();
        TestHost.Home();
        UIGames games = Visit();
        PlayerPrefsKey.SetStateSleepData(30f);
        // 99 coins is below the 100 needed, so only the video offer shows and BuyEnergy does
        // nothing.
        PlayerPrefsKey.AddGameCoins(-1);
        Advertisement.MakeReady("rewardedVideo", ShowResult.Skipped);

        games.SelectGames("Jump");
        Assert.True(games.NoEnergyPanel.activeSelf);
        Assert.True(games.Video.activeSelf);
        Assert.False(games.CostCoin.activeSelf);
        games.BuyEnergy();
        // A skipped video gives no energy and leaves the panel open.
        games.WatchTv();
        Assert.True(games.NoEnergyPanel.activeSelf);
        Assert.Equal(99, PlayerPrefsKey.GetGameCoins());
        Assert.Equal(30f, PlayerPrefsKey.GetStateSleepData());

        Advertisement.MakeReady("rewardedVideo");
        // A finished video adds 50, taking 30 to 80, and shows the loading panel.
        games.WatchTv();
        Assert.False(games.NoEnergyPanel.activeSelf);
        Assert.Equal(80f, PlayerPrefsKey.GetStateSleepData());
        Assert.True(games.LoadingPanel.activeSelf);
        PlayerPrefsKey.SetStateSleepData(60f);
        // From 60, adding 50 is capped at 100.
        games.WatchTv();
        Assert.Equal(100f, PlayerPrefsKey.GetStateSleepData());
    }
}

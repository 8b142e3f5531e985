/*
 * Exercises the home HUD's extra features through the loaded home scene: the rewarded-video coin
 * box, the screenshot panel with its save, close and share actions, and the more-apps list with
 * its download panel. Each test resets the host, loads home, then checks panel visibility, time
 * scale, stored coins, written files and the last opened URL.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class ExtrasTests
{
    static UIMoreDownLoad DownLoad(UIHUD hud)
    {
        // The download panel's component lives on the same object as the more-apps list,
        // MoreAppPanel2.
        return hud.MoreAppPanel2.GetComponent<UIMoreDownLoad>();
    }

    [Fact]
    public void Job10_RewardedVideoGivesFiftyCoinsAndTheBoxShowsOnceAVideoIsReady()
    {
        TestHost.Fresh();
        UIHUD hud = TestHost.Home();
        AdsVideo box = Object.FindObjectOfType<AdsVideo>();
        // The box stays hidden until the host reports a rewarded video ready, and two seconds are
        // enough for it to notice.
        Assert.False(box.ChildBox.activeSelf);

        Advertisement.MakeReady("rewardedVideo");
        Host.Run(2f);
        Assert.True(box.ChildBox.activeSelf);
        box.gameObject.SendMessage("OnMouseDown");
        Assert.True(hud.AdsPanel.activeSelf);

        // Watching closes the panel, and the balance then reads 150 in both the prefs store and
        // the coin label, with the pet back in Idle.
        hud.WatchAds();
        Assert.False(hud.AdsPanel.activeSelf);
        Assert.Equal(150, PlayerPrefsKey.GetGameCoins());
        Assert.Equal("150", hud.labelcoin.text);
        Assert.Equal(RepeatStateMachine.AnimalsStates.Idle, UIOutDoor.instance.playerSet.repeatSet.currentState);

        hud.ShowAdsPanel();
        hud.CloseAdsPanel();
        Assert.False(hud.AdsPanel.activeSelf);
    }

    [Fact]
    public void Job11_ScreenshotPreviewsSavesAPngClosesAndShares()
    {
        TestHost.Fresh();
        UIHUD hud = TestHost.Home();
        ScreenShotControl shot = hud.ScreenShot;

        // Capturing shows a 270-wide preview and pauses the game by setting time scale to 0 until
        // the panel is saved or closed.
        shot.CaptureRenderTexture();
        Assert.True(shot.ScreenShotPanel.activeSelf);
        Assert.Equal(270, shot.TextureShot.mainTexture.width);
        Assert.Equal(0f, Time.timeScale);
        shot.SaveScreenShot();
        Assert.False(shot.ScreenShotPanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        string[] files = Directory.GetFiles(ScreenShotPath.persistentDataPath, "*.png");
        byte[] png = File.ReadAllBytes(Assert.Single(files));
        // Saving must write exactly one PNG file, checked by its signature bytes.
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png[..4]);

        Texture first = shot.TextureShot.mainTexture;
        // Capturing again and then closing destroys the earlier texture, and the destruction
        // completes only after a step.
        shot.CaptureRenderTexture();
        shot.CloseScreenShot();
        Host.Step();
        Assert.True(first == null);
        Assert.False(shot.ScreenShotPanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        shot.ShareTexture();
        Assert.NotNull(UM_ShareUtility.LastShareTexture);
        // The share message carries a store link built from the app's bundle identifier.
        Assert.Contains("market://details?id=" + Application.bundleIdentifier, UM_ShareUtility.LastShareMessage);
    }

    [Fact]
    public void Job12_MoreAppsOpensAGamesDownloadPanelAndGoesToItsStorePage()
    {
        TestHost.Fresh();
        UIHUD hud = TestHost.Home();
        UIMoreDownLoad download = DownLoad(hud);

        hud.ShowMoreApp();
        Assert.True(hud.MoreAppPanel2.activeSelf);
        // Games are picked by a string id. The download panel shows the game's name, and DownLoad
        // opens its store page and hides the panel.
        hud.MoreAppPanel2.GetComponent<UIMoreApp>().ClickMoreApp("2");
        Assert.True(hud.DownLoadPanel.activeSelf);
        Assert.Equal("Pet Mania", download.GameName.text);
        download.DownLoad();
        Assert.Equal("market://details?id=com.pet.mania.puzzle", Host.LastUrl);
        Assert.False(hud.DownLoadPanel.activeSelf);

        hud.MoreAppPanel2.GetComponent<UIMoreApp>().ClickMoreApp("16");
        Assert.Equal("Pet GO", download.GameName.text);
        hud.CloseMoreApp();
        Assert.False(hud.DownLoadPanel.activeSelf);
        Assert.False(hud.MoreAppPanel2.activeSelf);
    }

    [Fact]
    public void MoreDownLoad_AnUnlistedGameShowsEntryZeroButKeepsItsOwnLink()
    {
        TestHost.Fresh();
        UIMoreDownLoad download = DownLoad(TestHost.Home());

        // A package id that is not in the list falls back to entry zero's name and icon, while the
        // link still uses the id passed in.
        download.OpenDownLoadPanel("com.unlisted.game");
        Assert.Equal("Talking Dinosaur", download.GameName.text);
        Assert.Equal("More_24", download.GameIcon.spriteName);
        download.DownLoad();
        Assert.Equal("market://details?id=com.unlisted.game", Host.LastUrl);
    }
}

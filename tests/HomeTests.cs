/*
 * Checks the home HUD against saved preferences, and how rooms, needs, levels, the level panel and
 * the naming panel work. Each test first resets state with TestHost.Fresh, and the static
 * UIPanelLevel.is_on is reset as well where the level panel is used. The helpers read a room
 * button's fill sprites and its warning background, and assert which single room camera is on.
 * Room changes are counted toward an interstitial: one shows on the third real change, and the
 * switch is held until it closes. Need changes are clamped to 0–100 and give experience that
 * raises the level and pays a coin reward.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HomeTests
{
    /// <summary>
    /// Reads the fill of the named sprite under a room button's progress bar.
    /// </summary>
    static float Fill(Transform bar, string child)
    {
        return bar.FindChild(child).GetComponent<UISprite>().fillAmount;
    }

    static bool Warning(Transform bar)
    {
        // The SpriteProgressBg child is the bar's warning background, and it is active while the
        // warning shows.
        return bar.FindChild("SpriteProgressBg").gameObject.activeSelf;
    }

    static PlayerStateManager.Room Saved()
    {
        return PlayerStateManager.instance.GetCurrentRoom();
    }

    /// <summary>Asserts that of the six room cameras only the given one is on.</summary>
    static void OnlyCamera(UIHUD hud, GameObject on)
    {
        GameObject[] cameras = { hud.outdoor_camera, hud.livingroom_camera, hud.kitchen_camera, hud.bedroom_camera1, hud.bedroom_camera2, hud.dress_camera };
        // Both sequences are compared element by element, so the given camera must be on and the
        // other five off, and all six must be off if it is not among them.
        Assert.Equal(cameras.Select(c => c == on), cameras.Select(c => c.activeSelf));
    }

    [Fact]
    public void Job01_TheHudShowsTheSavedStateAndOpensTheSavedRoom()
    {
        TestHost.Fresh();
        PlayerPrefs.SetInt("GameCoins", 250);
        PlayerPrefsKey.SetGameCurrentLevelData(3);
        PlayerPrefs.SetFloat("PlayerExp", 150f);
        PlayerPrefsKey.SetStateHungerData(45f);
        PlayerPrefsKey.SetStateSleepData(30f);
        // The room is saved as an int, which is how the scene opens on the kitchen.
        PlayerPrefs.SetInt("CurrentRoom", (int)PlayerStateManager.Room.Kitchenroom);

        UIHUD hud = TestHost.Home();
        // Two seconds let the bars and labels settle before they are read.
        Host.Run(2f);

        Assert.Equal("250", hud.labelcoin.text);
        Assert.Equal("3", hud.current_level.text);
        // 150 experience at level 3 shows as a half-full bar.
        Assert.Equal(0.5f, hud.pro_currentExp.fillAmount, 3);
        Assert.Equal(0.45f, Fill(hud.button_kitchenroom, "SpriteProgress"), 3);
        Assert.Equal(0.47f, Fill(hud.button_kitchenroom, "SpriteProgress1"), 3);
        Assert.Equal(0.5f, Fill(hud.button_outdoor, "SpriteProgress"), 3);
        // Hunger 45 gives no warning on the kitchen button, while sleep 30 gives one on the
        // bedroom button.
        Assert.False(Warning(hud.button_kitchenroom));
        Assert.True(Warning(hud.button_bedroom));
        // The shop button's front sprite shows the puppy.
        Assert.Equal("DownBgFrontPuppy", hud.button_shop.FindChild("SpriteFront").GetComponent<UISprite>().spriteName);
        OnlyCamera(hud, hud.kitchen_camera);
        Assert.True(hud._panelfoodcount.activeSelf);
        Assert.Equal("Kitchen", hud.labelDeco.text);
    }

    [Fact]
    public void Job02_RoomsChangeAndTheInterstitialHoldsTheChangeUntilClosed()
    {
        TestHost.Fresh();
        UIHUD hud = TestHost.Home();
        OnlyCamera(hud, hud.outdoor_camera);
        // An interstitial is made ready before the room changes so that the third change can show
        // it.
        GoogleMobileAd.LoadInterstitialForTest();

        hud.OpenLivingRoomScene();
        OnlyCamera(hud, hud.livingroom_camera);
        Assert.Equal("LivingRoom", hud.labelDeco.text);
        Assert.Equal(PlayerStateManager.Room.LivingRoom, Saved());
        hud.OpenKitchenScene();
        OnlyCamera(hud, hud.kitchen_camera);
        Assert.Equal(0, GoogleMobileAd.InterstitialsShown);

        // The third change shows the ad; while it is up the kitchen stays.
        bool kitchenAtClose = false;
        // The handler runs when the ad closes and records whether the kitchen is still shown and
        // saved, so the switch must wait until the ad is gone.
        GoogleMobileAd.OnInterstitialClosed += () => kitchenAtClose = hud.kitchen_camera.activeSelf && Saved() == PlayerStateManager.Room.Kitchenroom;
        hud.OpenBedRoomScene();
        Assert.Equal(1, GoogleMobileAd.InterstitialsShown);
        Assert.True(kitchenAtClose);
        OnlyCamera(hud, hud.bedroom_camera2);
        Assert.True(hud._buttonsleep.activeSelf);
        Assert.Equal("BedRoom", hud.labelDeco.text);

        hud.OpenDressScene();
        OnlyCamera(hud, hud.dress_camera);
        // Entering the dress room saves the bedroom as the room before, which is where Buttonback
        // in the furniture tests returns to.
        Assert.Equal(PlayerStateManager.Room.BedRoom, PlayerPrefsKey.BeforeRoom);
        Assert.Equal(PlayerStateManager.Room.DressRoom, Saved());
        Assert.Equal("DressRoom", hud.labelDeco.text);
        // The HUD is hidden while in the dress room.
        Assert.False(hud._game_obj.activeSelf);

        hud.OpenOutDoorScene();
        OnlyCamera(hud, hud.outdoor_camera);
        Assert.Equal("OutDoor", hud.labelDeco.text);
        Assert.Equal(PlayerStateManager.Room.OutDoor, Saved());
    }

    [Fact]
    public void Job03_NeedsAreSavedClampedAndExperienceRaisesTheLevelWithItsReward()
    {
        TestHost.Fresh();
        UIHUD hud = TestHost.Home();
        PlayerStateManager state = PlayerStateManager.instance;

        state.ChangeValueHunger(60f, true);
        // A fresh need plus 60 clamps to 100, and minus 80 clamps to 0.
        state.ChangeValueSleep(-80f, true);
        Assert.Equal(100f, PlayerPrefsKey.GetStateHungerData());
        Assert.Equal(0f, PlayerPrefsKey.GetStateSleepData());
        // The two changes leave 50 experience, not yet enough for level 2.
        Assert.Equal(50f, state.CurrentExp);
        Assert.Equal(1, state.CurrentLevel);

        state.ChangeValueHappy(60f, true);
        Assert.Equal(100f, PlayerPrefsKey.GetStateHappyData());
        // The third change reaches level 2, experience resets to 0, and the upgrade panel shows a
        // reward of +50, so coins go from 100 to 150 on the label too.
        Assert.Equal(2, state.CurrentLevel);
        Assert.Equal(0f, state.CurrentExp);
        Assert.True(hud.UpGrade._game_obj.activeInHierarchy);
        Assert.Equal("+50", hud.UpGrade._currentLevelReward.text);
        Assert.Equal(150, PlayerPrefsKey.GetGameCoins());
        Assert.Equal("150", hud.labelcoin.text);
        Assert.Equal("2", hud.current_level.text);
    }

    [Fact]
    public void Job08_TheLevelPanelShowsLevelsSlidesOpensNamingPreviewsAndCloses()
    {
        TestHost.Fresh();
        // is_on is static, so it is reset here to keep state from an earlier test out.
        UIPanelLevel.is_on = false;
        PlayerPrefsKey.SetGameCurrentLevelData(3);
        PlayerPrefsKey.SetGamePetNameData("Rex");
        UIHUD hud = TestHost.Home();
        // Names the pet at once so the first-launch naming panel does not cover the level panel.
        hud.LoadName.SureName();
        UIPanelLevel level = hud.panellevel;

        hud.ButtonLevelShow();
        Host.Step();
        Assert.True(level._game_obj.activeInHierarchy);
        Assert.Equal("Rex", level.input_text.text);
        // At level 3 the ten level buttons show levels 1 and 2 unlocked, 3 selected and 4 to 10
        // locked.
        Assert.Equal(new[] { "LevelUnLock", "LevelUnLock", "LevelSelect" }.Concat(Enumerable.Repeat("LevelLock", 7)),
            level.buttonlevel.Select(b => b.GetComponent<UIButton>().normalSprite));
        // The lock sprite is hidden on the current level and shown on the next one.
        Assert.False(level.buttonlevel[2].transform.FindChild("Sprite").gameObject.activeSelf);
        Assert.True(level.buttonlevel[3].transform.FindChild("Sprite").gameObject.activeSelf);

        // The first call slides the top panel up to y = 300 over about a second, and the second
        // opens the naming panel.
        level.ShowMiddlePanle();
        Host.Run(1.1f);
        Assert.Equal(300f, level.panel_top.localPosition.y);
        Assert.Equal("3", level.current_level.text);
        Assert.True(level.buttonhide.activeSelf);
        level.ShowMiddlePanle();
        Assert.True(hud.LoadName._game_obj.activeInHierarchy);

        // Passing level 5's label shows its reward of +200 as locked and pays nothing, so coins
        // stay at 100.
        level.ButtonShowLevelInfo(level.buttonlevel[4].transform.FindChild("Label").GetComponent<UILabel>());
        Assert.True(hud.UpGrade.gameObject.activeSelf);
        Assert.Equal("5", hud.UpGrade._currentLevel.text);
        Assert.Equal("+200", hud.UpGrade._currentLevelReward.text);
        Assert.Equal("Locked", hud.UpGrade._currentlock.text);
        Assert.Equal(100, PlayerPrefsKey.GetGameCoins());

        level.ClosePanelLevel();
        Assert.False(level.gameObject.activeSelf);
        Assert.False(UIPanelLevel.is_on);
        Assert.False(level.buttonhide.activeSelf);
    }

    [Fact]
    public void Job09_TheNamingPanelOpensOnFirstLaunchOnlyAndSavesTheName()
    {
        TestHost.Fresh();
        UIPanelLevel.is_on = false;
        UIHUD hud = TestHost.Home();
        UIPanelLoadName naming = UIPanelLoadName.instance;
        Assert.True(naming._game_obj.activeInHierarchy);
        // First launch opens the naming panel with the default name Puppy.
        Assert.Equal("Puppy", naming.input_text.text);
        naming.input_text.text = "Rex";
        naming.SureName();
        Assert.Equal("Rex", PlayerPrefsKey.GetGamePetNameData());
        Assert.False(naming.gameObject.activeSelf);

        hud = TestHost.Home();
        naming = UIPanelLoadName.instance;
        Assert.False(naming._game_obj.activeInHierarchy);
        // After naming, the back key opens the exit panel rather than the naming panel.
        Host.PressKey(KeyCode.Escape);
        Host.Step();
        Assert.True(UIOutDoor.instance.ExitPanel.activeSelf);
        UIOutDoor.instance.HideExitPanel();
        hud.ButtonLevelShow();
        hud.panellevel.ShowMiddlePanle();
        hud.panellevel.ShowMiddlePanle();
        Assert.True(naming._game_obj.activeInHierarchy);
        Assert.Equal("Rex", naming.input_text.text);
        naming.input_text.text = "Max";
        // Ending the text input saves the name and closes the panel, like SureName.
        naming.InputTextEnd();
        Assert.Equal("Max", PlayerPrefsKey.GetGamePetNameData());
        Assert.False(naming.gameObject.activeSelf);
    }

    [Fact]
    public void RoomChangesCountTowardTheAdOnlyWhenTheRoomChangesAndResetWhenItShows()
    {
        TestHost.Fresh();
        UIHUD hud = TestHost.Home();
        hud.OpenLivingRoomScene();
        // Opening the room already shown does not count, so the count stays at 1.
        hud.OpenLivingRoomScene();
        Assert.Equal(1, PlayerPrefsKey.changeRoomNumber);
        hud.OpenKitchenScene();
        // Two changes are not yet enough for an ad.
        Assert.False(PlayerPrefsKey.CanShowAds);

        // Enough changes but no ad ready: the room changes at once and the count goes on.
        hud.OpenBedRoomScene();
        Assert.True(PlayerPrefsKey.CanShowAds);
        OnlyCamera(hud, hud.bedroom_camera2);

        GoogleMobileAd.LoadInterstitialForTest();
        // Reopening the same room neither counts nor shows the ready ad.
        hud.OpenBedRoomScene();
        Assert.Equal(0, GoogleMobileAd.InterstitialsShown);
        hud.OpenOutDoorScene();
        // The next real change shows it, resets the change count to 0 and adds one to the count of
        // ads shown.
        Assert.Equal(1, GoogleMobileAd.InterstitialsShown);
        Assert.Equal(0, PlayerPrefsKey.changeRoomNumber);
        Assert.Equal(1, PlayerPrefsKey.changeRoomShowAdsNumber);
        OnlyCamera(hud, hud.outdoor_camera);
    }

    [Fact]
    public void ThePercentageLabelCountsToTheExactTargetThenFades()
    {
        TestHost.Fresh();
        UIHUD hud = TestHost.Home();
        Transform bar = hud.button_kitchenroom;
        UILabel label = bar.FindChild("CurrentValue").GetComponent<UILabel>();

        // From a fresh game, hunger minus 25 lands on 25%, turns the warning on and shows the
        // percentage label.
        PlayerStateManager.instance.ChangeValueHunger(-25f, true);
        Assert.True(label.gameObject.activeSelf);
        Assert.True(Warning(bar));
        Host.Run(0.5f);
        // Half a second in, the label is still counting rather than jumping to the target.
        Assert.NotEqual("25%", label.text);
        Assert.Equal(1f, label.alpha);

        Host.Run(5f);
        // After the count reaches exactly 25%, the label fades to alpha 0 and is switched off.
        Assert.Equal("25%", label.text);
        Assert.Equal(0.27f, Fill(bar, "SpriteProgress1"), 3);
        Assert.Equal(0f, label.alpha);
        Assert.False(label.gameObject.activeSelf);
    }

    [Fact]
    public void TheLevelPanelNamesTheStageByLevel()
    {
        TestHost.Fresh();
        UIPanelLevel.is_on = false;
        UIHUD hud = TestHost.Home();
        hud.ButtonLevelShow();
        Host.Step();
        // The pairs mark the edges: 1 is Baby, 2 to 10 Child, 11 to 18 Big Child, and 19 Adult.
        int[] levels = { 1, 2, 10, 11, 18, 19 };
        string[] stages = { "Baby", "Child", "Child", "Big Child", "Big Child", "Adult" };
        for (int i = 0; i < levels.Length; i++)
        {
            PlayerPrefsKey.SetGameCurrentLevelData(levels[i]);
            // Hiding the middle panel redraws its labels, so the stage follows the level just
            // saved.
            hud.panellevel.HideMiddlePanel();
            Assert.Equal(stages[i], hud.panellevel.current_size.text);
        }
    }
}

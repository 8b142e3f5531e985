/*
 * Drives the main outdoor screen. It publishes itself as UIOutDoor.instance, forwards pet
 * animation and ball-reset requests to the PlayerAniController, and handles the rate, share, exit
 * and more-games actions. The rate and exit panels pause the game by setting Time.timeScale to 0,
 * and their close methods set it back to 1. Update maps the Escape key to closing whichever open
 * panel comes first in a fixed order, and falls back to the exit prompt.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// ExecuteInEditMode makes Awake run in the editor too, so instance is also assigned outside play
/// mode.
/// </summary>
[ExecuteInEditMode]
public class UIOutDoor :MonoBehaviour
{
    public static UIOutDoor instance;
    public PlayerAniController playerSet;

    public GameObject RatePanel;
    string[] moreApp = {"market://details?id=com.talkingpuppy.bubbles", "market://details?id=com.talkingpuppy.runner", "market://details?id=com.pet.mania.puzzle","market://details?id=com.lily.times.monkey1.all"
                                                ,"market://details?id=com.lily.times.tiger1.all","market://details?id=com.lily.times.chick1.all"
,"market://details?id=com.lily.times.dragon1.all"
,"market://details?id=com.lily.times.pony1.all"
,"market://details?id=com.lily.times.calf1.all"
,"market://details?id=com.lily.times.sheep1.all"
,"market://details?id=com.lily.times.snake1.all"
,"market://details?id=com.lily.times.mouse1.all"
,"market://details?id=com.lily.times.rabbit1.all"
,"market://details?id=com.lily.times.piggy1.all"
,"market://details?id=com.lily.times.dog1.all"
,"market://details?id=com.talkingpet.pop"
,"market://details?id=com.pet.go"
,"market://details?id=com.lily.talking.puppy"
,"market://details?id=com.talking.pony.dash"
,"market://details?id=com.talking.monkey.run"
,"market://details?id=com.talking.petpinball"
,"market://details?id=com.talking.chick.run"
    };
    public GameObject ExitPanel;

	void Awake () 
    {
        instance = this;
        // A panel made from a template finds the pet it was made beside.
        if (playerSet == null)
            playerSet = FindObjectOfType<PlayerAniController>();
        Application.targetFrameRate = 30;
	}
    void Start()
    {
        // Time.timeScale is global and survives scene loads, so it is reset to 1 here in case a
        // pause was left in place.
        Time.timeScale = 1f;
        // The banner is delayed by one second and skipped while the startup promotion panel has
        // IsShowNativeMore set.
        Invoke("ShowBannerAds", 1);
    }
    void ShowBannerAds()
    {
        if (!PlayerPrefsKey.IsShowNativeMore && MobileAdsManager.main != null)
            MobileAdsManager.main.ShowBannerAds(TextAnchor.LowerCenter);
    }
    public void ClickPlayerAni(string name)
    {
        playerSet.ClickAniButton(name);
    }
    public void ClickMoreApp(string ButtonName)
    {
        int i = int.Parse(ButtonName);
        Application.OpenURL(moreApp[i]);
    }
    public void ShowRatePanel()
    {
        Time.timeScale = 0f;
        RatePanel.SetActive(true);
    }
    public void CloseRatePanel()
    {
        Time.timeScale = 1f;
        RatePanel.SetActive(false);
    }
    public void Share()
    {
        // Closing first restores Time.timeScale before the app hands off to sharing or rating.
        CloseRatePanel();
        UM_ShareUtility.ShareMedia("Share to Friends","I find a cool Talking Game, the link is market://details?id=" + Application.bundleIdentifier + " . Wish play with you.Come join me! ");
    }
    public void Rate ()
    {
        CloseRatePanel();
        Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
    }
    public void SmallGames ()
	{
        // Saved before any ad or scene change, so it records this scene rather than the next one.
        PlayerPrefs.SetString("PreviousScene", SceneManager.GetActiveScene().name);
        if (MobileAdsManager.main)
            MobileAdsManager.main.HideBannerAds();
        // When an interstitial is ready, no scene is loaded here; ShowInterstitialAds receives
        // "Games" instead.
        if (MobileAdsManager.main && MobileAdsManager.main.IsInterstitialReady())
            MobileAdsManager.main.ShowInterstitialAds("Games");
        else
            SceneManager.LoadScene("Games");
	}
    public void ShowExitPanel ()
    {
        Time.timeScale = 0f;
        ExitPanel.SetActive(true);
    }
    public void HideExitPanel ()
    {
        Time.timeScale = 1f;
        ExitPanel.SetActive(false);
    }
    public void Exit ()
    {
        Time.timeScale = 1f;
        if (MobileAdsManager.main)
            MobileAdsManager.main.OnDestroy();
        Application.Quit();
    }
    public void ResetBall()
    {
        playerSet.ResetBall();
    }
	void Update () 
	{
		// Each Escape press closes only the first open panel found, so nested panels close one per
		// press. For example, with the download panel open over MoreAppPanel2, the first press
		// closes the download panel and the second closes the list. The exit prompt appears only
		// when none of these panels is open.
		if (Input.GetKeyDown(KeyCode.Escape) )
		{
            
            if (RatePanel.activeSelf)
            {
                CloseRatePanel();
            }
            else if (ExitPanel.activeSelf)
            {
                HideExitPanel();
            }
            else if (UIHUD.instance.LoadName._game_obj.activeInHierarchy)
            {
                UIHUD.instance.LoadName._Hide();
            }
            else if (UIHUD.instance.AdsPanel.activeSelf)
            {
                UIHUD.instance.CloseAdsPanel();
            }
            else if (UIHUD.instance.UpGrade.gameObject.activeSelf)
            {
                UIHUD.instance.UpGrade._Hide();
            }
            else if (UIHUD.instance.panellevel.gameObject.activeSelf)
            {
                UIHUD.instance.panellevel._Hide();
            }
            else if (UIHUD.instance.FoodShop.gameObject.activeSelf)
            {
                UIHUD.instance.FoodShop.ButtonExit();
            }
            else if (UIFurnitureInfo.instance._game_obj.activeSelf)
            {
                UIFurnitureInfo.instance._Hide();
                UIFurnitureInfo.instance.Buttonback();
            }
            else if (UIHUD.instance.MoreAppPanel2.activeSelf)
            {
                if (UIHUD.instance.DownLoadPanel.activeSelf)
                    UIHUD.instance.DownLoadPanel.SetActive(false);
                else
                    UIHUD.instance.MoreAppPanel2.SetActive(false);
            }
            else if (UIHUD.instance.ScreenShot.ScreenShotPanel.activeSelf)
            {
                UIHUD.instance.ScreenShot.CloseScreenShot();
            }
            else
            {
                ShowExitPanel();
            }
		}
	}
}

/*
 * Drives a game-selection screen. On start it shows a banner ad. On the first run, or within a day
 * of it, it keeps a compact scroll list; after that it shows a full list with one rotating top
 * link and refreshes download states. Entries either load a mini-game scene, which is gated by the
 * stored sleep value, or check whether an Android package from GamesList is installed and then
 * launch it or offer a download. When sleep is too low, a panel offers a rewarded video or a
 * 100-coin purchase, and each adds 50 sleep before retrying the scene saved in SmallGameScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

#pragma warning disable 0618
public class UIGames : MonoBehaviour
{
    public GameObject ScrowllView;
    public GameObject ScrowllViewFull;
    public GameObject TopBanner;
    public GameObject LoadingPanel;
    public GameObject LoadAniPanel;
    /// <summary>
    /// Walked in order by SetDownloadState, which uses CurrentIndex as its cursor.
    /// </summary>
    public SetDownLoadState[] SetState;

    public GameObject[] TopLinkGames;
    /// <summary>
    /// Package names; OpenGameLink and OpenGameLinkInstall take a zero-based index into this array,
    /// so each trailing //1 to //24 label is one higher than the index that selects it.
    /// </summary>
    string[] GamesList = {
        //第一页
        "com.zone.animals.bubble",//1
        "com.talkingpuppy.bubbles",//2
        "com.pet.go",//3
        "com.lily.talking.puppy",//4
        "com.talking.chick.run",//5
        "com.talking.monkey.run",//6
        "com.pet.mania.puzzle",//7
        "com.talking.pony.dash",//8
        "com.talkingpuppy.runner",//9
        "com.talkingkitten.bubbles",//10
        "com.talking.petpinball",//11
        "com.friends.catbubble",//12
        "com.friends.catrun",//13
        "com.laugh.doghome",//14
        //第二页
        "talking.toy.panda.run",//15
        "com.laugh.talking.dragon",//16
        "talking.myasia.girl",//17
        "com.forestfruit.crush",//18
        "talking.mypretty.girl",//19
        "talking.toy.pet.match",//20
        "com.laugh.fish",//21
        "com.friends.catbubble",//22
        "toy.funny.panda.bubble",//23
        "toy.funny.parrot.bubble",//24
    };
    public UIDownLoad DownLoadSet;

    /// <summary>
    /// Cursor into SetState that only grows, so once it reaches SetState.Length further
    /// SetDownloadState calls do nothing.
    /// </summary>
    private int CurrentIndex = 0;
    /// <summary>
    /// Remembered by SelectGames so WatchTv and BuyEnergy can retry the same scene after restoring
    /// sleep.
    /// </summary>
    private string SmallGameScene;

    public GameObject NoEnergyPanel;
    public UILabel Content;
    public GameObject Video;
    public GameObject CostCoin;

    #region 
    // Use this for initialization
    void Start()
    {
        if (MobileAdsManager.main)
        {
            MobileAdsManager.main.ShowBannerAds(TextAnchor.LowerCenter);
        }

        // Restores normal time flow for this screen.
        Time.timeScale = 1;
        // First run: records today's year and day of year and returns before any panel is toggled,
        // so the top link rotation and download states are skipped on that run.
        if (PlayerPrefs.GetInt("SetMoveShow", 0) == 0)
        {
            PlayerPrefs.SetInt("SetMoveShow", 1);
            PlayerPrefs.SetInt("SaveYearFirst", System.DateTime.Now.Year);
            PlayerPrefs.SetInt("SaveDayFirst", System.DateTime.Now.DayOfYear);
            return;
        }
        int YearFirst = PlayerPrefs.GetInt("SaveYearFirst", System.DateTime.Now.Year);
        int DayFirst = PlayerPrefs.GetInt("SaveDayFirst", System.DateTime.Now.DayOfYear);

        if (YearFirst == System.DateTime.Now.Year)
        {
            // Same year and at most one day after the first run keeps the compact list. For
            // example, a first run on day 40 with now on day 41 gives 1 and stays compact, while
            // day 42 gives 2 and shows the full list. A different year falls through to the full
            // list.
            if (System.DateTime.Now.DayOfYear - DayFirst <= 1)
            {
                TopBanner.SetActive(false);
                ScrowllView.SetActive(true);
                ScrowllViewFull.SetActive(false);
                return;
            }
        }

        ScrowllView.SetActive(false);
        ScrowllViewFull.SetActive(true);
        TopBanner.SetActive(true);
        // Shows one top link per visit and stores the next index, wrapping to 0: with 3 links the
        // stored value cycles 0, 1, 2, 0.
        int CurrentNum = PlayerPrefs.GetInt("TopLinkGames", 0);
        TopLinkGames[CurrentNum].SetActive(true);
        CurrentNum++;
        if (CurrentNum >= TopLinkGames.Length)
        {
            CurrentNum = 0;
        }
        PlayerPrefs.SetInt("TopLinkGames", CurrentNum);

        SetDownloadState();
    }

    /// <summary>
    /// Handles at most one visible SetState entry per call. Inactive entries are skipped by
    /// recursing with the next index; the first active one gets SetInstallState and the cursor
    /// moves past it. Repeated calls therefore walk through the visible entries one by one.
    /// </summary>
    public void SetDownloadState()
    {
        if (CurrentIndex >= SetState.Length)
        {
            return;
        }
        if (!SetState[CurrentIndex].gameObject.activeSelf)
        {
            CurrentIndex++;
            SetDownloadState();
            return;
        }
        if (SetState[CurrentIndex].gameObject.activeSelf)
        {
            SetState[CurrentIndex].SetInstallState();
            CurrentIndex++;
        }
    }

    public void ExitGames()
    {
        // The loading animation is shown before either path, so it is up during the ad or the
        // asynchronous load.
        LoadAniPanel.SetActive(true);
        if (MobileAdsManager.main != null)
        {
            MobileAdsManager.main.ShowInterstitialAds("GameScene");
        }
        else
        {
            SceneManager.LoadSceneAsync("GameScene");
        }
    }

    public void SelectGames(string sceneName)
    {
        SmallGameScene = sceneName;
        // A sleep value of 30 or less blocks the game and opens the no-energy panel instead; the
        // scene name is already saved for the retry.
        if (PlayerPrefsKey.GetStateSleepData() <= 30)
        {
            ShowNoEnergy();
            return;
        }
        LoadingPanel.SetActive(true);
        SceneManager.LoadSceneAsync(sceneName);
    }

    /// <summary>
    /// The argument is an index into GamesList, so it must parse as an int within
    /// 0..GamesList.Length-1. The handler is subscribed once for a check, removes itself when the
    /// result arrives, and is removed when the screen closes.
    /// </summary>
    public void OpenGameLink(string indexSet)
    {
        int indexSetNum = int.Parse(indexSet);
        AndroidNativeUtility.OnPackageCheckResult -= OnPackageCheckResult;
        AndroidNativeUtility.OnPackageCheckResult += OnPackageCheckResult;

        AndroidNativeUtility.Instance.CheckIsPackageInstalled(GamesList[indexSetNum]);
    }

    public void OpenGameLinkInstall(string indexSet)
    {
        int indexSetNum = int.Parse(indexSet);
        AndroidNativeUtility.OnPackageCheckResult -= OnPackageCheckResultInstall;
        AndroidNativeUtility.OnPackageCheckResult += OnPackageCheckResultInstall;

        AndroidNativeUtility.Instance.CheckIsPackageInstalled(GamesList[indexSetNum]);
    }


    /// <summary>
    /// Launches the package when the check succeeds, otherwise hands the package name to the in-app
    /// download panel, then unsubscribes so later checks don't trigger it.
    /// </summary>
    void OnPackageCheckResult(AN_PackageCheckResult res)
    {
        if (res.IsSucceeded)
        {
            AndroidNativeUtility.Instance.StartApplication(res.packageName);
        }
        else
        {
            DownLoadSet.OpenDownLoadPanel(res.packageName);
        }

        AndroidNativeUtility.OnPackageCheckResult -= OnPackageCheckResult;
    }

    void OnPackageCheckResultInstall(AN_PackageCheckResult res)
    {
        if (res.IsSucceeded)
        {
            AndroidNativeUtility.Instance.StartApplication(res.packageName);
        }
        else
        {
            Application.OpenURL("market://details?id=" + res.packageName);
        }
        AndroidNativeUtility.OnPackageCheckResult -= OnPackageCheckResultInstall;
    }

    public void ShowNoEnergy()
    {
        NoEnergyPanel.SetActive(true);
        Content.text = PlayerPrefsKey.GetGamePetNameData() + " is too tired to play.";
        // Offers the coin purchase only when no rewarded video is ready, so exactly one of the two
        // buttons is visible.
        if(!UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
        {
            CostCoin.SetActive(true);
            Video.SetActive(false);
        }
        else
        {
            CostCoin.SetActive(false);
            Video.SetActive(true);
        }
    }

    public void CloseEnergy()
    {
        NoEnergyPanel.SetActive(false);
    }

    public void WatchTv()
    {

        if (UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
        {
            UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions
            {
                resultCallback = (result) =>
                {
                    // Only a fully watched video restores sleep; a skip or failure leaves the
                    // panel open. The +50 is capped at 100, so 70 becomes 100 and 20 becomes 70,
                    // which passes the 30 threshold in SelectGames.
                    if (result == UnityEngine.Advertisements.ShowResult.Finished)
                    {
                        //隐藏窗口
                        CloseEnergy();

                        float _state = PlayerPrefsKey.GetStateSleepData();
                        _state += 50f;
                        if (_state > 100f)
                        {
                            _state = 100f;
                        }
                        PlayerPrefsKey.SetStateSleepData(_state);
                        SelectGames(SmallGameScene);
                    }
                }
            };
            UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", options);
        }
    }

    public void BuyEnergy()
    {
        // With fewer than 100 coins nothing happens and the panel stays open; otherwise it spends
        // 100 and applies the same capped +50 as WatchTv.
        if (PlayerPrefsKey.GetGameCoins() >= 100)
        {
            PlayerPrefsKey.AddGameCoins(-100);
            CloseEnergy();
            float _state = PlayerPrefsKey.GetStateSleepData();
            _state += 50f;
            if (_state > 100f)
            {
                _state = 100f;
            }
            PlayerPrefsKey.SetStateSleepData(_state);

            SelectGames(SmallGameScene);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Unity reports the Android back button as Escape, so back leaves this screen.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ExitGames();
        }
    }

        void OnDestroy()
    {
        if (MobileAdsManager.main)
        {
            MobileAdsManager.main.HideBannerAds();
        }
        // The event is static, so both handlers are removed here to stop a pending package check
        // from calling into this destroyed component.
        AndroidNativeUtility.OnPackageCheckResult -= OnPackageCheckResult;
        AndroidNativeUtility.OnPackageCheckResult -= OnPackageCheckResultInstall;
    }
    #endregion


}

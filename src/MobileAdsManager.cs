/*
 * Keeps one persistent object that owns the AdMob banners, the interstitial and Unity Ads setup
 * for the game. Awake keeps it alive across scene loads and stores it in the static main field. It
 * then creates two hidden banners, requests the first interstitial and starts Unity Ads. Callers
 * show or hide banners by anchor. ShowInterstitialAds can load a scene after the interstitial
 * closes, or right away when none is ready.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class MobileAdsManager : MonoBehaviour
{
    private GoogleMobileAdBanner bannerDown;
    private GoogleMobileAdBanner bannerUp;

    public static MobileAdsManager main;

    public bool BannerAdsIsTop;
    public bool ShowBannerAdsOnStart = true;

    private string NextSceneName = string.Empty;

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        // If a second copy wakes, main points to the newest one, and each copy creates its own
        // pair of banners.
        main = this;

        if (!GoogleMobileAd.IsInited)
            GoogleMobileAd.Init();

        InitBannerAds();
        InitInterstitalAds();
        InitUnityAds();
    }

    void Start()
    {
    }

    #region BannerAds

    private void InitBannerAds()
    {
        bannerDown = GoogleMobileAd.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
        // Both banners start hidden and appear only when ShowBannerAds is called with their
        // anchor.
        bannerDown.ShowOnLoad = false;

        bannerUp = GoogleMobileAd.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.SMART_BANNER);
        bannerUp.ShowOnLoad = false;
    }

    private void OnBannerLoadedAction(GoogleMobileAdBanner banner)
    {
        banner.OnLoadedAction -= OnBannerLoadedAction;

        if (ShowBannerAdsOnStart)
        {
            
            banner.Show();
        }
    }

    public void ShowBannerAds(TextAnchor anchor)
    {
        switch (anchor)
        {
            case TextAnchor.UpperCenter:
                if (bannerUp != null)
                {
                    bannerUp.Show();
                }
                else
                    InitBannerAds();
                break;
            case TextAnchor.LowerCenter:
                if (bannerDown != null)
                {
                    bannerDown.Show();
                }
                else
                    InitBannerAds();
                break;
        }
    }

    public void HideBannerAds()
    {
        if (bannerUp != null)
        {
            bannerUp.Hide();
        }

        if (bannerDown != null)
        {
            bannerDown.Hide();
        }
    }
    #endregion

    #region InterstitalAds

    private void InitInterstitalAds()
    {
        //用户离开应用时触发
        GoogleMobileAd.OnAdInAppRequest += OnAdInAppRequest;

        //在需要加载插屏广告的场景Awake或Start中执行StartInterstitialAd和LoadInterstitialAd(官方建议请求广告后30秒后再执行ShowInterstitialAd)
        GoogleMobileAd.StartInterstitialAd();
        GoogleMobileAd.LoadInterstitialAd();
    }

    private void OnAdInAppRequest(string obj)
    {
        //缺省条件下调用即可(0)，业务需要特別标记请见API文档
        GoogleMobileAd.RecordInAppResolution(GADInAppResolution.Default);
    }

    /// <summary>
    /// 显示插屏广告
    /// </summary>
    /// <param name="nextScene">插屏广告完成之后的下一个场景</param>
    public void ShowInterstitialAds(string nextScene = "")
    {
        NextSceneName = nextScene;
        //如果插屏广告准备好了，展示。没有好的话，重新请求下一个插屏广告
        if (GoogleMobileAd.IsInterstitialReady)
        {
            // The close handler is attached before the ad shows so the close event is not missed,
            // and it detaches itself after one use.
            GoogleMobileAd.OnInterstitialClosed += OnInterstitialClosed;
            GoogleMobileAd.ShowInterstitialAd();
        }
        else
        {
            GoogleMobileAd.LoadInterstitialAd();

            // An empty nextScene means staying in the current scene; otherwise the scene loads at
            // once, because there is no ad to wait for.
            if (!NextSceneName.Equals(string.Empty))
            {
                SceneManager.LoadSceneAsync(NextSceneName);
            }
        }
    }

    public bool IsInterstitialReady()
    {
        return GoogleMobileAd.IsInterstitialReady;
    }

    /// <summary>
    /// 当插屏广告被关闭是调用
    /// </summary>
    private void OnInterstitialClosed()
    {
        //首先先取消事件的监听
        GoogleMobileAd.OnInterstitialClosed -= OnInterstitialClosed;
        //重新请求下一个插屏广告
        GoogleMobileAd.LoadInterstitialAd();

        // The scene stored by the last ShowInterstitialAds call loads only here, after the ad has
        // closed, so the switch waits for the ad.
        if (!NextSceneName.Equals(string.Empty))
        {
            SceneManager.LoadSceneAsync(NextSceneName);
        }
    }
    #endregion

    #region Ads
    private void InitUnityAds()
    {
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize(Advertisement.gameId);
        }
    }

    public bool isVideoAdReady()
    {
        // IsReady without a placement name checks the default Unity Ads placement, not a named one
        // such as "rewardedVideo".
        return Advertisement.IsReady();
    }

    public void ShowVideoAd()
    {
        Advertisement.Show("Video");
    }

    public bool isRewardedAdReady()
    {
        return Advertisement.IsReady();
    }

    #endregion
    public void OnDestroy()
    {
        if (bannerUp != null)
        {
            // Banners are destroyed by id and the fields are cleared, so ShowBannerAds and
            // HideBannerAds then treat them as gone.
            GoogleMobileAd.DestroyBanner(bannerUp.id);
            bannerUp = null;
        }

        if (bannerDown != null)
        {
            GoogleMobileAd.DestroyBanner(bannerDown.id);
            bannerDown = null;
        }
    }
}

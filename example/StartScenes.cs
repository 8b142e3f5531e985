using System.Reflection;
using MoreMountains.CorgiEngine;
using UnityEngine;
using UnityEngine.UI;
using static Make;

/// <summary>
/// The host's builders for the start screen ("StartScreen") and the loading screen
/// ("LoadingScreen") that lead into the home scene.
/// </summary>
public static class StartScenes
{
    /// <summary>
    /// The start screen with its inspector keys, and the ads hub that the later scenes keep using.
    /// </summary>
    public static void Start()
    {
        AdsHub();
        StartScreen start = Add<StartScreen>("StartScreen");
        start.FirstLevel = LoadingSceneManager.LoadingScreenSceneName;
        BindingFlags field = BindingFlags.Instance | BindingFlags.NonPublic;
        typeof(StartScreen).GetField("_iosApiKey", field).SetValue(start, "YOUR_FLURRY_KEY_IOS");
        typeof(StartScreen).GetField("_androidApiKey", field).SetValue(start, "YOUR_FLURRY_KEY_ANDROID");
    }

    /// <summary>
    /// The loading screen: text, progress bar, fader, and the more-games promo with its three
    /// store panels and buttons, hidden.
    /// </summary>
    public static void Loading()
    {
        LoadingSceneManager loading = Add<LoadingSceneManager>("Loading");
        loading.autoLoading = true;
        loading.LoadingText = Add<Text>("LoadingText");
        loading.LoadingText.text = "Loading...";
        GameObject bar = Add<Image>("ProgressBar").gameObject;
        loading.LoadingProgressBar = bar.AddComponent<CanvasGroup>();
        loading.Fader = Add<Image>("Fader", null, false);
        loading.Fader.color = new Color(0f, 0f, 0f, 0f);
        UIMoreGames more = Add<UIMoreGames>("MoreGamesPanel", null, false);
        more.MorePanel = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            more.MorePanel[i] = Go("More" + i, more.transform, false);
        }
        more.ClickButton = Go("ClickButton", more.transform, false);
        more.CloseButton = Go("CloseButton", more.transform, false);
        loading.MoreGamesPanel = more.gameObject;
    }
}

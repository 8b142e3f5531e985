/*
 * Runs a two-step scene change. The static LoadScene stores the target scene and opens the
 * loading-screen scene, whose instance then loads the target asynchronously with activation held
 * back. Update eases the progress bar toward _fillTarget, which the coroutine sets from load
 * progress and then to 1. After the bar fills and the fade-out has run, the new scene is
 * activated. When no interstitial was shown before, one time in three the more-games panel opens
 * instead, and EnterGame must activate the scene. Start shows an interstitial now, or once one
 * finishes loading.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingSceneManager : MonoBehaviour
{
	[Header("Binding")]
	public static string LoadingScreenSceneName = "LoadingScreen";

	protected static string _sceneToLoad = "GameScene";

	private void Awake()
	{
		LoadingSceneManager.main = this;
	}

	protected virtual void Start()
	{
		if (this.autoLoading)
		{
			// The label's design-time text is saved so LoadingSetup can restore it at the start of
			// each load.
			this._loadingTextValue = this.LoadingText.text;
			if (LoadingSceneManager._sceneToLoad != string.Empty)
			{
				base.StartCoroutine(this.LoadAsynchronously());
			}
		}
		if (MobileAdsManager.main.IsInterstitialReady())
		{
			MobileAdsManager.main.ShowInterstitialAds(string.Empty);
			PlayerPrefsKey.IsShowAdsBefore = true;
			PlayerPrefsKey.changeRoomShowAdsNumber++;
		}
		else
		{
			// ShowAds removes itself when it runs, so one load event shows one interstitial.
			GoogleMobileAd.OnInterstitialLoaded += this.ShowAds;
		}
	}

	private void ShowAds()
	{
		GoogleMobileAd.OnInterstitialLoaded -= this.ShowAds;
		MobileAdsManager.main.ShowInterstitialAds(string.Empty);
		PlayerPrefsKey.changeRoomShowAdsNumber++;
		PlayerPrefsKey.IsShowAdsBefore = true;
	}

	protected virtual void Update()
	{
		if (this.autoLoading)
		{
			// ProgressBarSpeed times deltaTime is the most the fill can move per frame; at speed 2
			// the bar needs at least half a second to go from empty to full.
			this.LoadingProgressBar.GetComponent<UnityEngine.UI.Image>().fillAmount = LoadingSceneManager.Approach(this.LoadingProgressBar.GetComponent<UnityEngine.UI.Image>().fillAmount, this._fillTarget, Time.deltaTime * this.ProgressBarSpeed);
		}
	}

	public void FaderOn(bool state, float duration)
	{
		if (this.Fader != null)
		{
			this.Fader.gameObject.SetActive(true);
			if (state)
			{
				base.StartCoroutine(MMFade.FadeImage(this.Fader, duration, new Color(0f, 0f, 0f, 1f)));
			}
			else
			{
				base.StartCoroutine(MMFade.FadeImage(this.Fader, duration, new Color(0f, 0f, 0f, 0f)));
			}
		}
	}

	public static void LoadScene(string sceneToLoad)
	{
		LoadingSceneManager._sceneToLoad = sceneToLoad;
		Application.backgroundLoadingPriority = ThreadPriority.High;
		if (LoadingSceneManager.LoadingScreenSceneName != null)
		{
			SceneManager.LoadScene(LoadingSceneManager.LoadingScreenSceneName);
		}
	}

	protected virtual IEnumerator LoadAsynchronously()
	{
		this.LoadingSetup();
		this._asyncOperation = SceneManager.LoadSceneAsync(LoadingSceneManager._sceneToLoad);
		this._asyncOperation.allowSceneActivation = false;
		// With allowSceneActivation false, Unity reports progress only up to 0.9 and finishes the
		// rest on activation, so this loop exits exactly at that point.
		while (this._asyncOperation.progress < 0.9f)
		{
			this._fillTarget = this._asyncOperation.progress;
			yield return null;
		}
		this._fillTarget = 1f;
		// Approach returns the target itself instead of overshooting, so the fill reaches exactly
		// 1 and this equality ends the wait.
		while (this.LoadingProgressBar.GetComponent<UnityEngine.UI.Image>().fillAmount != this._fillTarget)
		{
			yield return null;
		}
		this.FaderOn(true, this.ExitFadeDuration);
		yield return new WaitForSeconds(this.ExitFadeDuration);
		if (!PlayerPrefsKey.IsShowAdsBefore)
		{
			// A handler still waiting for an interstitial is removed so a late ad load no longer
			// triggers one.
			GoogleMobileAd.OnInterstitialLoaded -= this.ShowAds;
			// Range(0, 3) returns 0, 1 or 2, so the panel opens in about one case of three and the
			// scene then waits for EnterGame.
			int rand = UnityEngine.Random.Range(0, 3);
			if (rand == 1)
			{
				this.MoreGamesPanel.SetActive(true);
			}
			else
			{
				this._asyncOperation.allowSceneActivation = true;
			}
		}
		else
		{
			this._asyncOperation.allowSceneActivation = true;
		}
	}

	public void EnterGame()
	{
		this._asyncOperation.allowSceneActivation = true;
	}

	protected virtual void LoadingSetup()
	{
		this.LoadingProgressBar.GetComponent<UnityEngine.UI.Image>().fillAmount = 0f;
		this.LoadingText.text = this._loadingTextValue;
	}

	protected virtual void LoadingComplete()
	{
		base.StartCoroutine(MMFade.FadeCanvasGroup(this.LoadingProgressBar, 0.1f, 0f));
	}

	/// <summary>
	/// Moves from toward to by amount without passing it: Approach(0.3, 1, 0.05) gives 0.35, and
	/// Approach(0.98, 1, 0.05) gives 1. When from equals to, the else branch subtracts and then
	/// clamps back to to.
	/// </summary>
	public static float Approach(float from, float to, float amount)
	{
		if (from < to)
		{
			from += amount;
			if (from > to)
			{
				return to;
			}
		}
		else
		{
			from -= amount;
			if (from < to)
			{
				return to;
			}
		}
		return from;
	}

	public static LoadingSceneManager main;

	public GameObject MoreGamesPanel;

	public bool autoLoading;

	public Image Fader;

	[Header("GameObjects")]
	public Text LoadingText;

	public CanvasGroup LoadingProgressBar;

	protected string _loadingTextValue;

	protected AsyncOperation _asyncOperation;

	[Header("Time")]
	public float StartFadeDuration = 0.2f;

	public float ProgressBarSpeed = 2f;

	public float ExitFadeDuration = 0.2f;

	public float LoadCompleteDelay = 0.5f;

	protected float _fillTarget;

	protected float _fadeDuration = 0.5f;
}

/*
 * Shows a clickable reward box only while the Unity Ads "rewardedVideo" placement is ready, and
 * plays ads on request. Start picks a mode from the inspector flags, and IsLoad wins over
 * IsReward. IsLoad polls for readiness through LoadDelay. IsReward hides the whole object when no
 * ad is ready. With neither flag set, a "video" ad plays at once. A click opens the HUD ads panel,
 * OnClickBox plays the rewarded ad, and HandleShowResult pays out when it finishes.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsVideo : MonoBehaviour
{
    public GameObject GiveCoinAni;
    public UILabel CoinText;
    public bool IsReward;
    public bool IsLoad;
    public bool IsShowImmediately = true;
    public GameObject ChildBox;
    
    void Start()
    {
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize(Advertisement.gameId);
        }
        if (IsLoad)
        {
            // OnEnable runs before Start, so the box may already be active; checking activeSelf
            // keeps its entry animation from being triggered twice.
            if (Advertisement.IsReady("rewardedVideo") && !ChildBox.activeSelf)
            {
                ChildBox.SetActive(true);
                SetAni();
            }
            else if (!Advertisement.IsReady("rewardedVideo"))
            {
                ChildBox.SetActive(false);
                LoadNumber = 0;
                // The first poll comes after 1 second and then one every 2 seconds, so with four
                // polls at most the wait ends after about 7 seconds.
                InvokeRepeating("LoadDelay", 1, 2);
            }
        }
        else if (IsReward)
        {
            if (!Advertisement.IsReady("rewardedVideo"))
            {
                gameObject.SetActive(false);
            }
            if (CoinText)
            {
                CoinText.text = PlayerPrefsKey.GetGameCoins().ToString();
            }
        }
        else
        {
            if (IsShowImmediately)
            {
                if (Advertisement.IsReady("video"))
                {
                    Advertisement.Show("video");
                }
            }
        }
    }

    void SetAni()
    {
        Animator ani = ChildBox.GetComponent<Animator>();
        // The "Enter" trigger is skipped while layer 0 is in a state tagged "Move", so an entrance
        // that is already playing does not restart.
        if (!ani.GetCurrentAnimatorStateInfo(0).IsTag("Move"))
        {
            ani.SetTrigger("Enter");
        }
    }

    void OnEnable()
    {
        // Each time the object is enabled it snaps back to its parent's origin with no rotation,
        // and the box shows only if a rewarded ad is ready.
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.Euler(Vector3.zero);
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ChildBox.SetActive(true);
            SetAni();
        }
        else
        {
            ChildBox.SetActive(false);
        }
    }

    int LoadNumber;
    void LoadDelay()
    {
        LoadNumber++;
        // CancelInvoke with no arguments stops every pending Invoke on this component; on the
        // fourth poll it runs whether or not an ad is ready.
        if (LoadNumber >= 4)
        {
            CancelInvoke();
        }
        if (Advertisement.IsReady("rewardedVideo"))
        {
            if (!ChildBox.activeSelf)
            {
                ChildBox.SetActive(true);
                SetAni();
                CancelInvoke();
            }
        }
    }

    void OnMouseDown()
    {
        if (PlayerPrefsKey.IsMouseOverUI)
            return;
        // OnMouseDown needs a collider on this object; the panel opens only while the box is
        // visible and neither the more-apps panel nor the screenshot panel is open.
        if (ChildBox.activeSelf && !UIHUD.instance.MoreAppPanel2.activeSelf && !UIHUD.instance.ScreenShot.ScreenShotPanel.activeSelf)
        {
            UIHUD.instance.ShowAdsPanel();
        }
    }

    public void OnClickBox()
    {
        if (PlayerPrefsKey.IsMouseOverUI)
            return;
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions
            {
                resultCallback = HandleShowResult
            };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            // With no ad ready the click shows nothing; it only starts Unity Ads again when the
            // platform supports them and they are not yet initialized.
            if (Advertisement.isSupported)
            {
                if (!Advertisement.isInitialized)
                {
                    Advertisement.Initialize(Advertisement.gameId);
                }
            }
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                {
                    // The 50 coins are added here only when no GiveCoinAni is assigned; otherwise
                    // this only activates that object before the label refreshes.
                    if (GiveCoinAni)
                    {
                        GiveCoinAni.SetActive(true);
                    }
                    else
                    {
                        PlayerPrefsKey.AddGameCoins(50);
                    }
                    if (CoinText)
                    {
                        CoinText.text = PlayerPrefsKey.GetGameCoins().ToString();
                    }
                }
                break;
            case ShowResult.Skipped:
                {
                    Debug.Log("The ad was skipped before reaching the end.");
                }
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}

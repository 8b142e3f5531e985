/*
 * Shows a ball-reset button that is earned once by watching a rewarded video. Until the
 * PlayerPrefs key "HaveBuyBall" is set, the button appears only while a "rewardedVideo" ad is
 * ready, and a finished view sets the key so that later clicks reset the ball directly.
 * ButtonPoint marks the not-yet-earned state, and UpgradeLight flashes for three seconds after the
 * reward is earned.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class CanShowButton : MonoBehaviour {
    public GameObject Button;
    public GameObject ButtonPoint;
    public GameObject UpgradeLight;
    void OnEnable()
    {
        if (PlayerPrefs.GetInt("HaveBuyBall", 0) == 0)
        {
            // Without a ready ad the button is hidden, because a click could not show anything.
            if (Advertisement.IsReady("rewardedVideo"))
            {
                ButtonPoint.SetActive(true);
                Button.SetActive(true);
            }
            else
                Button.SetActive(false);
            
        }
        else
        {
            ButtonPoint.SetActive(false);
            Button.SetActive(true);
        }
        // Clears a light left on if the object was disabled before HideLight ran.
        if (UpgradeLight.activeSelf)
            UpgradeLight.SetActive(false);
    }
    public void ClickButton()
    {
        
        if (PlayerPrefs.GetInt("HaveBuyBall", 0) == 0)
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                var options = new ShowOptions { resultCallback = result =>
                     {
                    
                         // Skipped and failed views leave the key at 0, so the ad is required
                         // again next time.
                         if (result == ShowResult.Finished)
                         {
                            PlayerPrefs.SetInt("HaveBuyBall", 1);
                             if (UIOutDoor.instance != null)
                             {
                                 UIOutDoor.instance.ResetBall();
                                 ButtonPoint.SetActive(false);
                                 UpgradeLight.SetActive(true);
                                 // HideLight is invoked by name, so renaming the method stops the
                                 // light from turning off.
                                 Invoke("HideLight", 3);
                             }
                         }
                     } };

                Advertisement.Show("rewardedVideo", options);
            }
        }
        else
        {
            UIOutDoor.instance.ResetBall();
        }
    }
    void HideLight()
    {
        UpgradeLight.SetActive(false);
    }
}

/*
 * Runs a startup promotion that rotates through the packages in GameLink. On enable during a first
 * load with no ads shown yet, it asks AndroidNativeUtility about the package at the stored
 * rotation index. The callback either goes straight into the game or shows that package's panel,
 * then advances and saves the index. CloseMore clears IsShowNativeMore, which UIOutDoor checks
 * before showing a banner.
 */
using UnityEngine;

public class UIMoreGames : MonoBehaviour
{
    public GameObject ClickButton;
    public GameObject CloseButton;
    private int CurrentIndex;
    private int ShownIndex;
    private string[] GameLink = new string[] { "com.friends.catbubble", "com.forestfruit.crush", "talking.myasia.girl" };
    public GameObject[] MorePanel;

    public void ClickDownLoad()
    {
        Application.OpenURL("market://details?id=" + this.GameLink[this.ShownIndex]);
    }

    public void CloseMore()
    {
        base.gameObject.SetActive(false);
        PlayerPrefsKey.IsShowNativeMore = false;
        LoadingSceneManager.main.EnterGame();
    }

    private void DelayShow()
    {
        if (PlayerPrefsKey.IsFirstLoad && !PlayerPrefsKey.IsShowAdsBefore)
        {
            PlayerPrefsKey.IsFirstLoad = false;
            // MorePanel needs an entry for each GameLink index, because the stored index also
            // selects the panel.
            this.CurrentIndex = PlayerPrefs.GetInt("MoreGameLink", 0);
            AndroidNativeUtility.OnPackageCheckResult += this.OnPackageCheckResult;
            AndroidNativeUtility.Instance.CheckIsPackageInstalled(this.GameLink[this.CurrentIndex]);
        }
    }

    private void OnEnable()
    {
        this.DelayShow();
    }

    private void OnPackageCheckResult(AN_PackageCheckResult res)
    {
        // Unsubscribed first so the handler runs once per check and does not stack across enables.
        AndroidNativeUtility.OnPackageCheckResult -= this.OnPackageCheckResult;
        if (res.IsSucceeded)
        {
            base.gameObject.SetActive(false);
            LoadingSceneManager.main.EnterGame();
        }
        else
        {
            PlayerPrefsKey.changeRoomShowAdsNumber++;
            this.MorePanel[this.CurrentIndex].SetActive(true);
            this.ShownIndex = this.CurrentIndex;
            this.ClickButton.SetActive(true);
            this.CloseButton.SetActive(true);
            PlayerPrefsKey.IsShowNativeMore = true;
            MobileAdsManager.main.HideBannerAds();
        }
        // The index advances whatever the result, so a stored 2 becomes 3, wraps to 0 and is
        // saved, and the next check uses the first package.
        this.CurrentIndex++;
        if (this.CurrentIndex >= this.GameLink.Length)
        {
            this.CurrentIndex = 0;
        }
        PlayerPrefs.SetInt("MoreGameLink", this.CurrentIndex);
    }
}

using SA.Common.Models;
using UnityEngine;

/// <summary>
/// Shows whether the app in PackageName is installed by swapping the download sprite for the open
/// sprite.
/// </summary>
public class SetDownLoadState : MonoBehaviour {
    public string PackageName;
    public GameObject DownLoadSprite;
    public GameObject OpenSprite;
    public UIGames GamesSet;

    public void SetInstallState()
    {
        // Subscribe before starting the check so the result is caught whenever it arrives.
        AndroidNativeUtility.OnPackageCheckResult += OnPackageCheckResult;
        AndroidNativeUtility.Instance.CheckIsPackageInstalled(PackageName);
    }

    void OnPackageCheckResult(AN_PackageCheckResult res)
    {
        // Results of other checks reach every subscriber; only this icon's package is taken.
        if (res.packageName != PackageName)
        {
            return;
        }
        if (res.IsSucceeded)
        {            
            DownLoadSprite.SetActive(false);
            // OpenSprite is optional here, while DownLoadSprite must be assigned.
            if (OpenSprite)
            {
                OpenSprite.SetActive(true);
            }
        }
        // Unsubscribe after the first result, whether or not it succeeded.
        AndroidNativeUtility.OnPackageCheckResult -= OnPackageCheckResult;
        GamesSet.SetDownloadState();
    }

    void OnDestroy()
    {
        // A check still waiting when the screen closes no longer reaches this icon.
        AndroidNativeUtility.OnPackageCheckResult -= OnPackageCheckResult;
    }
}

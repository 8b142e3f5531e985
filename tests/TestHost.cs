using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine (objects, PlayerPrefs, time) and fresh session flags.
/// </summary>
static class TestHost
{
    public static void Fresh()
    {
        Host.Reset();
        PlayerPrefsKey.IsFirstLoad = true;
        PlayerPrefsKey.IsFirstGameAds = true;
        PlayerPrefsKey.IsShowAdsBefore = false;
        PlayerPrefsKey.IsShowNativeMore = false;
        PlayerPrefsKey.IsMouseOverUI = false;
        PlayerPrefsKey.PlayerIsSleep = false;
        PlayerPrefsKey.changeRoomNumber = 0;
        PlayerPrefsKey.changeRoomShowAdsNumber = 0;
        PlayerPrefsKey.BeforeRoom = PlayerStateManager.Room.OutDoor;
        HomeScene.PetType = PlayerAniController.PlayerType.Puppy;
    }

    /// <summary>
    /// Loads the home scene as the program builds it, and runs its first second.
    /// </summary>
    public static UIHUD Home()
    {
        Program.RegisterScenes();
        UnityEngine.SceneManagement.SceneManager.LoadScene("GameScene");
        Host.Run(1f);
        return UIHUD.instance;
    }
}

using SgLib;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class JumpGameTests
{
    // The program's jump scene, picked in the hub (a new pet has the energy to play).
    static UIManager Scene(out SpawnerController spawner)
    {
        Program.RegisterScenes();
        SceneManager.LoadScene("Games");
        Host.Step();
        Object.FindObjectOfType<UIGames>().SelectGames(JumpGame.SceneName);
        for (int n = 0; n < 10 && SceneManager.GetActiveScene().name != JumpGame.SceneName; n++)
        {
            Host.Step();
        }
        spawner = Object.FindObjectOfType<SpawnerController>();
        return Object.FindObjectOfType<UIManager>();
    }

    [Fact]
    public void Job23_JumpGameLabelsPlanesGameOverAndExit()
    {
        TestHost.Fresh();
        SpawnerController spawner;
        UIManager ui = Scene(out spawner);
        Host.Step();
        // Two planes placed ahead and one at the spawner; the first run ends after 1 s.
        Assert.Equal(3, spawner.transform.childCount);
        Transform first = spawner.transform.GetChild(0);
        Assert.Equal(new Vector3(5f, 0f, 0f), first.position);
        ScoreManager.Instance.Score = 7;
        CoinManager.Instance.Coins = 4;
        Host.Step();
        Assert.Equal("7", ui.score.text);
        Assert.Equal("7", ui.bestScore.text);
        Assert.Equal("4", ui.gold.text);
        Host.Run(1.4f);
        // All three ended their run at 1 s; the next spawn reused one instead of making a plane.
        Assert.Equal(3, spawner.transform.childCount);
        Assert.Equal(2, GameJumpManager.freePlanes.Count);
        GameObject reused = Assert.Single(spawner.GetComponentsInChildren<PlaneController>()).gameObject;
        Assert.InRange(reused.transform.position.x, 2f, 3f);

        ui.GameMainClose();
        Host.Step();
        Vector3 frozen = reused.transform.position;
        Host.Run(0.9f);
        Assert.False(ui.panelgameover.activeSelf);
        Assert.Equal(frozen, reused.transform.position);
        Host.Run(0.2f);
        Assert.True(ui.panelgameover.activeSelf);
        Assert.False(ui.panelmain.activeSelf);
        Assert.Equal("7", ui.youscore.text);
        Assert.Equal("4", ui.youcoin.text);

        int banked = PlayerPrefsKey.GetGameCoins();
        ui.ExitLittleGame();
        Host.Step();
        Assert.Equal(banked + 4, PlayerPrefsKey.GetGameCoins());
        Assert.Equal("Games", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RestartBanksCoinsAndReloadsAFreshGame()
    {
        TestHost.Fresh();
        SpawnerController spawner;
        Scene(out spawner);
        Host.Run(1.2f);
        UIManager ui = Object.FindObjectOfType<UIManager>();
        ui.GameMainClose();
        CoinManager.Instance.Coins = 3;
        int banked = PlayerPrefsKey.GetGameCoins();
        ui.GameMainRestart();
        Assert.Equal(banked + 3, PlayerPrefsKey.GetGameCoins());
        Assert.Equal(0, CoinManager.Instance.Coins);
        Host.Run(0.3f);
        GameJumpManager manager = Object.FindObjectOfType<GameJumpManager>();
        Assert.NotSame(ui, Object.FindObjectOfType<UIManager>());
        Assert.False(manager.gameOver);
        // The new spawner makes live planes, not the old scene's finished ones.
        SpawnerController fresh = Object.FindObjectOfType<SpawnerController>();
        Assert.Equal(3, fresh.GetComponentsInChildren<PlaneController>().Length);

        // The back key exits to the hub, banking the coins of the new run.
        CoinManager.Instance.Coins = 2;
        Host.PressKey(KeyCode.Escape);
        Host.Step();
        Assert.Equal(banked + 5, PlayerPrefsKey.GetGameCoins());
        Assert.Equal("Games", SceneManager.GetActiveScene().name);
    }
}

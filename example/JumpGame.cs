using SgLib;
using UnityEngine;
using static Make;

/// <summary>
/// The host's builder for the jump game the hub picks ("Jump"): the manager tagged "GameManager"
/// with one plane prefab (speed 5, a run just under 1 s), a spawner moving planes right, the
/// score and coin managers and the HUD with its pause, main and game-over panels.
/// </summary>
public static class JumpGame
{
    public const string SceneName = "Jump";

    public static void Build()
    {
        GameObject plane = Host.Prefab(() =>
        {
            GameObject p = new GameObject("Plane");
            p.AddComponent<PlaneController>().runDistance = 4.9f;
            return p;
        });
        GameJumpManager manager = Add<GameJumpManager>("GameManager");
        manager.tag = "GameManager";
        manager.planes = new GameObject[] { plane };
        manager.minSpeedOfPlane = manager.maxSpeedOfPlane = 5f;
        manager.minPlaneSpawningInterval = manager.maxPlaneSpawningInterval = 1f;
        SpawnerController spawner = Add<SpawnerController>("Spawner");
        spawner.planeMoveDirection = new Vector3(1f, 0f, 0f);
        spawner.initialPlanes = 2;
        Add<ScoreManager>("Score");
        Add<CoinManager>("Coins");
        UIManager ui = Add<UIManager>("UI");
        ui.gameManager = manager;
        ui.score = Label("score", ui.transform);
        ui.bestScore = Label("best", ui.transform);
        ui.gold = Label("gold", ui.transform);
        ui.youscore = Label("youscore", ui.transform);
        ui.youcoin = Label("youcoin", ui.transform);
        ui.panelpause = Go("pause", ui.transform);
        ui.panelmain = Go("main", ui.transform);
        ui.panelgameover = Go("gameover", ui.transform, false);
    }
}

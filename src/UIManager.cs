/*
 * Runs the game screen's UI: each frame it copies score, high score and coins into labels, and
 * once gameOver is seen it shows the game-over panel a second later. Public methods switch between
 * the pause, main and game-over panels. Exiting, by escape or button, and restarting both first
 * add the session's coins to the stored total through PlayerPrefsKey and reset CoinManager. After
 * that they load the "Games" scene or reload the current one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SgLib;

public class UIManager : MonoBehaviour {

    public GameJumpManager gameManager;
    public GameObject parentPlayer;

    public UILabel score;
    public UILabel bestScore;
    public UILabel gold;

    public UILabel youscore;
    public UILabel youcoin;

    public GameObject panelpause;
    public GameObject panelmain;
    public GameObject panelgameover;

    /// <summary>
    /// Static, so it outlives scene reloads; Start sets it true and HandlePlayButton sets it false.
    /// </summary>
    public static bool firstLoad = true;

    void OnEnable() {
        // Paired with the removal in OnDisable so a disabled or destroyed manager is not left
        // subscribed.
        ScoreManager.ScoreUpdated += OnScoreUpdated;
    }

    void OnDisable() {
        ScoreManager.ScoreUpdated -= OnScoreUpdated;
    }

    // Start is called before the first frame update
    void Start() {
        firstLoad = true;
    }

    /// <summary>
    /// Makes sure the game-over panel is scheduled only once per scene load, even though gameOver
    /// stays true.
    /// </summary>
    bool hasCheckedGameOver = false;

    // Update is called once per frame
    void Update() {

        if (Input.GetKeyDown("escape")) {
            BackTOSelectGameScene();
        }

        score.text = ScoreManager.Instance.Score.ToString();
        bestScore.text = ScoreManager.Instance.HighScore.ToString();
        gold.text = CoinManager.Instance.Coins.ToString();

        if (gameManager.gameOver && !hasCheckedGameOver) {
            hasCheckedGameOver = true;
            // Calls ShowGameOver by its name as a string, so the name must match that method.
            Invoke("ShowGameOver", 1f);
        }
    }

    void OnScoreUpdated(int newScore) {

    }

    public void HandlePlayButton() {
        panelpause.SetActive(false);
        panelmain.SetActive(true);
        panelgameover.SetActive(false);
        firstLoad = false;
    }

    public void ShowButtons() {
        panelpause.SetActive(true);
        panelmain.SetActive(false);
        panelgameover.SetActive(false);
    }

    void ShowGameOver() {
        panelpause.SetActive(false);
        panelmain.SetActive(false);
        panelgameover.SetActive(true);

        youscore.text = ScoreManager.Instance.Score.ToString();
        youcoin.text = CoinManager.Instance.Coins.ToString();
    }

    public void GameMainClose() {
        gameManager.SetGameOver();
    }

    public void GameMainRestart() {

        // Coins are banked before the reload.
        EarnCoin();
        StartCoroutine(Restart());
    }

    public void BackTOSelectGameScene() {
        ExitLittleGame();
    }

    public void ExitLittleGame() {

        EarnCoin();

        string sceneName = "Games";
        UnityEngine.SceneManagement.SceneManager.LoadScene(sceneName);
    }

    void EarnCoin() {
        // Adding then resetting means a second call adds nothing more for the same coins.
        PlayerPrefsKey.AddGameCoins(CoinManager.Instance.Coins);
        CoinManager.Instance.Reset();
    }

    public void ShowLoading() {
        panelpause.SetActive(false);
        panelmain.SetActive(false);
        panelgameover.SetActive(false);
    }

    public void FinishLoading() {
        panelpause.SetActive(true);
        panelmain.SetActive(false);
        panelgameover.SetActive(false);
    }

    IEnumerator Restart() {

        // A short delay before the current scene is reloaded.
        yield return new WaitForSeconds(0.2f);

        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }
}

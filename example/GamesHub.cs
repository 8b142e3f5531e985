using UnityEngine;
using static Make;

/// <summary>
/// The host's builder for the mini-games hub ("Games"): the short and full lists, the top banner,
/// the games' download states and the download and no-energy panels.
/// </summary>
public static class GamesHub
{
    /// <summary>
    /// The games listed with an install state, by package.
    /// </summary>
    static readonly string[] Listed = { "com.pet.mania.puzzle", "com.pet.go", "com.forestfruit.crush" };

    public static void Build()
    {
        UIGames games = Add<UIGames>("UIGames");
        Transform root = games.transform;
        games.ScrowllView = Go("ScrowllView", root);
        // The jump game's button: SelectGames with its scene's name.
        Go(JumpGame.SceneName, games.ScrowllView.transform);
        games.ScrowllViewFull = Go("ScrowllViewFull", root, false);
        games.TopBanner = Go("TopBanner", root, false);
        games.TopLinkGames = new GameObject[3];
        for (int i = 0; i < games.TopLinkGames.Length; i++)
        {
            games.TopLinkGames[i] = Go("TopLink" + i, games.TopBanner.transform, false);
        }
        games.SetState = new SetDownLoadState[Listed.Length];
        for (int i = 0; i < Listed.Length; i++)
        {
            SetDownLoadState state = games.SetState[i] = Add<SetDownLoadState>("Game" + i, games.ScrowllViewFull.transform);
            state.PackageName = Listed[i];
            state.DownLoadSprite = Go("DownLoad", state.transform);
            state.OpenSprite = Go("Open", state.transform, false);
            state.GamesSet = games;
        }
        games.LoadingPanel = Go("LoadingPanel", root, false);
        games.LoadAniPanel = Go("LoadAniPanel", root, false);

        UIDownLoad download = games.DownLoadSet = Add<UIDownLoad>("UIDownLoad");
        download.DownLoadPanel = Go("DownLoadPanel", download.transform, false);
        download.GameName = Label("GameName", download.DownLoadPanel.transform);
        download.GameDesLabel = Label("GameDes", download.DownLoadPanel.transform);
        download.GameIcon = Add<UISprite>("GameIcon", download.DownLoadPanel.transform);
        download.GamePoster = Add<UITexture>("GamePoster", download.DownLoadPanel.transform);

        games.NoEnergyPanel = Go("NoEnergyPanel", root, false);
        games.Content = Label("Content", games.NoEnergyPanel.transform);
        games.Video = Go("Video", games.NoEnergyPanel.transform);
        games.CostCoin = Go("CostCoin", games.NoEnergyPanel.transform);
    }
}

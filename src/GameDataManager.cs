using UnityEngine;

/// <summary>
/// Saved data of the bubble game, kept in PlayerPrefs: the colour-ball count and the stars won
/// on each level.
/// </summary>
public class GameDataManager : Singleton<GameDataManager>
{
    /// <summary>
    /// Number of colour balls the player holds, 0 until some are given.
    /// </summary>
    public int getNumClourBull()
    {
        return PlayerPrefs.GetInt("ColourBallNum", 0);
    }

    public void setNumClourBull(int num)
    {
        PlayerPrefs.SetInt("ColourBallNum", num);
    }

    /// <summary>
    /// Stars won on the level (0 to 3), saved under "LevelStar_" plus the level number.
    /// </summary>
    public int getLevelStar(int level)
    {
        return PlayerPrefs.GetInt("LevelStar_" + level, 0);
    }
}

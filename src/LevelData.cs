/// <summary>
/// A two-dimensional grid of strings describing a level's cells.
/// </summary>
public class LevelData {
    public string[,] data;
    public LevelData()
    {

    }
}

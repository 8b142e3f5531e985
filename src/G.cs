/// <summary>
/// Shared constants of the bubble game.
/// </summary>
public static class G
{
    // The engine's default layer.
    public const int DefaultLayer = 0;
}

/// <summary>
/// Shared state of the bubble game: the level being played, its goal type, the score and the
/// score for full stars, the stars won and the flags the panels pass to each other.
/// </summary>
public static class CommonDataBubble
{
    public static int level_number = 1;
    // Goal type: 2 top, 3 save, 4 rotate, 5 drop, 7 energy, 51 tiger, 52 dragon.
    public static int current_game_type = 1;
    public static int current_Fraction = 0;
    // One star each at a third, two thirds and all of this score.
    public static int max_Fraction = 300;
    public static int current_game_star = 0;
    // Raised to make the win panel play current_game_star stars.
    public static bool UI_win_isvisble = false;
    public static bool UI_panel_show = false;
    public static bool menulayer_iscanplay = false;
}

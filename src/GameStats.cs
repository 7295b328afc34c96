/// <summary>
/// Where the game is: state 1 the menu, 2 a level, 4 a second-world level.
/// </summary>
public static class GameStats {
    public static int state;
    public static bool isLoad;
    public static int lastLast;
}

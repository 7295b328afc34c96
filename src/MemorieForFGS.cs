/// <summary>
/// What a multi-path level keeps across its reloads: the finished paths' runs, one per start place
/// id, and the path being played.
/// </summary>
public static class MemorieForFGS {
    public static HeroMoveWriter[] hmw = new HeroMoveWriter[3];
    public static int heroId;

    public static void clearAll() {
        hmw = new HeroMoveWriter[3];
        heroId = 0;
    }
}

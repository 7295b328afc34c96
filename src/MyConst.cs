using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared state and settings of the whole game, kept across scenes.
/// </summary>
public static class MyConst {
    public static bool isSound = true;
    public static bool isMusic = true;
    public static bool isHard;
    public static bool isUnlim;
    public static int nowLevel;
    public static int starCount;
    public static int hardStarCount;
    public static int levelsForAsk;
    public static string language = "English";
    // Levels whose hints were read.
    public static List<int> helps = new List<int>();
    public static float adsPoints;
    public static float adsTimer;

    public static Color myBlue = new Color(0.22f, 0.53f, 0.91f);
    public static Color myRed = new Color(0.91f, 0.25f, 0.22f);
    public static Color myRedText = new Color(0.8f, 0.1f, 0.1f);
    public static Color star_onLevelButton_1 = new Color(1f, 0.84f, 0.2f);
    public static Color star_onLevelButton_3 = new Color(1f, 0.3f, 0.25f);
    public static Color red_1 = new Color(0.85f, 0.3f, 0.3f);
    public static Color red_2 = new Color(0.95f, 0.45f, 0.45f);
    public static Color place_type_1 = new Color(0.6f, 0.1f, 0.1f);
    public static Color place_type_2 = new Color(0.3f, 0.3f, 0.7f);
    public static Color heroId2 = new Color(212f / 255f, 145f / 255f, 219f / 255f);
    public static Color yelowStar = new Color(1f, 0.9f, 0.1f);
    public static Color grayStar = new Color(0.5f, 0.5f, 0.5f);
    public static Color redStar = new Color(0.9f, 0.1f, 0.1f);
    public static Color boardClr = myBlue;
    public static Color starClr = star_onLevelButton_1;

    // Star keys 0..48 of the first world.
    public static int maxLevel = 49;
    public static int MaxHeroes = 30;
    // Levels up to this one spend no heroes.
    public static int freeLevel = 5;
    public static float jumpPower = 10.7f;
    public static float miniJumpHeroSpeed = 6f;
    // Distance per physics step of a body gliding into a gate.
    public static float ghost_speed = 0.1f;
    public static int adsFrom = 5;
    public static float pointForAds = 3f;

    /// <summary>Distance in the x-y plane; z is left out.</summary>
    public static float dist(Vector3 a, Vector3 b) {
        return ((Vector2)a - (Vector2)b).magnitude;
    }
}

using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: plays the host's part. Builds and registers the scenes, loads the starter, presses the
/// menu's start button, then holds the right button in level 1 until it is won.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.RegisterAll();
        Engine.LoadScene(0);
        Engine.Run(0.5f);
        Console.WriteLine($"scenes loaded: {string.Join(", ", Engine.loadedScenes)}; language {LangScr.getLang()}");
        menuScr.instance.clkStart();
        Engine.Frame();
        Console.WriteLine($"start pressed: scene {Engine.loadedScenes.Last()}, level {GameScr.instance.nowLevel}");
        gameUIscr.instance.dRight();
        var arrived = new System.Collections.Generic.HashSet<MeFinishedScr>();
        int copies = 0;
        for (int frame = 0; frame < 60 * 20 && !GameScr.instance.isWin; frame++)
        {
            Engine.Frame();
            if (GameScr.instance.countOfCopy > copies)
                Console.WriteLine($"{Time.time,5:F2}s copy {copies = GameScr.instance.countOfCopy} released");
            foreach (MeFinishedScr m in UnityEngine.Object.FindObjectsOfType<MeFinishedScr>().Where(m => m.isFinish && arrived.Add(m)))
                Console.WriteLine($"{Time.time,5:F2}s {m.name} arrives at the gate ({arrived.Count})");
        }
        Console.WriteLine(GameScr.instance.isWin ? $"{Time.time,5:F2}s level won" : "level not won");
        Console.WriteLine($"saved lastLevel: {PlayerPrefs.GetInt("lastLevel", 1)}");
    }
}

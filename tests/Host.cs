using System;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh engine, settings and scenes for each test, and frames run until something holds.</summary>
public static class Host
{
    public static void Fresh()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        MyConst.isHard = MyConst.isUnlim = false;
        MyConst.isSound = MyConst.isMusic = true;
        MemorieForFGS.clearAll();
        Scenes.RegisterAll();
    }

    /// <summary>Loads a scene and runs its first frame.</summary>
    public static void Load(int scene)
    {
        Engine.LoadScene(scene);
        Engine.Frame();
    }

    public static bool RunUntil(Func<bool> done, float seconds = 20)
    {
        for (float t = 0; t < seconds && !done(); t += 1 / 60f) Engine.Frame();
        return done();
    }
}

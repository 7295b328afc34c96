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
        MyConst.levelsForAsk = 0;
        MyConst.helps.Clear();
        MyConst.adsPoints = MyConst.adsTimer = 0;
        MyConst.boardClr = MyConst.myBlue;
        MyConst.starClr = MyConst.star_onLevelButton_1;
        LangScr.setLang("English");
        Billing.Store.paid = false;
        UnityEngine.Advertisements.Advertisement.shown.Clear();
        UnityEngine.Random.InitState(1);
        MemorieForFGS.clearAll();
        W3StartPlaceScr.clearAll();
        Scenes.RegisterAll();
    }

    /// <summary>Loads a scene and runs its first frame.</summary>
    public static void Load(int scene)
    {
        Engine.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>Registers a first-world level built with these extras as scene 3 (level 2) and loads it.</summary>
    public static void Level(Action<GameScr> extras, float startCopyTime = 2, float timeForStar = 30)
    {
        Engine.AddScene(3, () => Scenes.Level(extras, startCopyTime, timeForStar));
        Load(3);
    }

    /// <summary>A standing bullet: body, small circle, its picture and its burst of eight sparks.</summary>
    public static BulletScr Bullet(float x, float y)
    {
        GameObject go = Scenes.At(Scenes.Make("bullet", null, typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(AudioSource)), x, y);
        go.AddComponent<CircleCollider2D>().radius = 0.1f;
        Scenes.Make("picture", go.transform, typeof(SpriteRenderer));
        GameObject boom = Scenes.Make("boom", go.transform);
        for (int i = 0; i < 8; i++) Scenes.Make("spark", boom.transform).transform.localEulerAngles = new Vector3(0, 0, 45 * i);
        boom.AddComponent<BoomScr>();
        boom.SetActive(false);
        var bullet = go.AddComponent<BulletScr>();
        bullet.speed = 0;
        go.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        return bullet;
    }

    /// <summary>Presses (or releases) a key for one frame.</summary>
    public static void Key(KeyCode key, bool down = true)
    {
        Input.SetKey(key, down);
        Engine.Frame();
    }

    public static int Scene => Engine.loadedScenes[Engine.loadedScenes.Count - 1];

    /// <summary>Where a world point shows on the screen, for a tap on it.</summary>
    public static Vector3 ScreenOf(Vector3 world)
    {
        Camera cam = Camera.main;
        float unit = 2 * cam.orthographicSize / Screen.height;
        return new Vector3((world.x - cam.transform.position.x) / unit + Screen.width / 2f, (world.y - cam.transform.position.y) / unit + Screen.height / 2f, 0);
    }

    public static int[] Steps(HeroMoveWriter hmw)
    {
        var steps = new System.Collections.Generic.List<int>();
        int move = 0;
        float time = 0;
        while (hmw.getStep(steps.Count, ref move, ref time)) steps.Add(move);
        return steps.ToArray();
    }

    public static bool RunUntil(Func<bool> done, float seconds = 20)
    {
        for (float t = 0; t < seconds && !done(); t += 1 / 60f) Engine.Frame();
        return done();
    }
}

using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: each scene's objects built in code, as the editor would lay them out, and
/// registered with the stand-in engine under the game's scene numbers.
/// </summary>
public static class Scenes
{
    /// <summary>Registers scene 0 (starter), 1 (menu) and 2 (level 1, flat).</summary>
    public static void RegisterAll()
    {
        Engine.AddScene(0, () => Make("starter", null, typeof(StarterScr)));
        Engine.AddScene(1, Menu);
        Engine.AddScene(2, () => Level());
    }

    public static GameObject Make(string name, Transform parent = null, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.parent = parent;
        return go;
    }

    public static T Add<T>(string name, Transform parent = null, params Type[] more) where T : Component
    {
        GameObject go = Make(name, parent, more);
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    static GameObject At(GameObject go, float x, float y)
    {
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static AudioSource Sound(string name, Transform parent) => Add<AudioSource>(name, parent);

    public static GameObject MusicBox()
    {
        GameObject box = Engine.Prefab("musicBox", typeof(AudioSource));
        box.AddComponent<MusicScr>();
        return box;
    }

    /// <summary>A hero body: collider, feet, shine and picture, as the hero and its copies have.</summary>
    public static GameObject Body(GameObject go, string layerTag = "Player")
    {
        go.tag = layerTag;
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 1f);
        go.AddComponent<AudioSource>();
        go.AddComponent<MeFinishedScr>();
        At(Make("GroundCheck", go.transform, typeof(BoxCollider2D)), 0, -0.5f).GetComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.1f);
        Make("shine", go.transform, typeof(SpriteRenderer)).SetActive(false);
        Make("pic", go.transform, typeof(SpriteRenderer), typeof(Animator), typeof(AnimationOfHero));
        go.AddComponent<UnitScr>();
        return go;
    }

    static T Hero<T>(GameObject go) where T : W2HeroMainScr
    {
        T h = Body(go).AddComponent<T>();
        h.speed = 7;
        h.jumpPower = 10.7f;
        h.minYspeed = -15;
        return h;
    }

    public static GameObject CopyPrefab()
    {
        GameObject copy = Engine.Prefab("copy");
        Hero<HeroCopyScr>(copy);
        return copy;
    }

    static GameObject Camera(float x, float y)
    {
        GameObject cam = At(Make("Main Camera", null, typeof(Camera)), x, y);
        cam.tag = "MainCamera";
        return cam;
    }

    public static void Menu()
    {
        Camera(0, 0);
        Make("music", null, typeof(AudioSource)).AddComponent<MusicScr>();
        var menu = Make("menu", null, typeof(AudioSource)).AddComponent<menuScr>();
        menu.ausDie = Sound("die", menu.transform);
        Transform ui = Make("menuUI", null, typeof(RectTransform)).transform;
        menu.menuUI = ui.gameObject;
        menu.menuGO = Make("main", ui, typeof(RectTransform));
        menu.optionsGO = Make("options", ui, typeof(RectTransform));
        menu.shopGO = Make("shop", ui, typeof(RectTransform));
        menu.starsCounter = Make("stars", ui, typeof(RectTransform));
        menu.bUnlim = Make("buyUnlim", menu.shopGO.transform, typeof(RectTransform), typeof(Button));
        menu.bonusClicker = Make("bonus", menu.shopGO.transform, typeof(RectTransform));
        menu.world2 = Make("world2", ui, typeof(RectTransform));
        menu.levelsGOs = new[] { Make("levels", ui, typeof(RectTransform)), Make("levels2", ui, typeof(RectTransform)) };
        menu.normStaf = new[] { Make("normal", ui) };
        menu.hardStuff = new[] { Make("hard", ui) };
        for (int i = 0; i < 2; i++)
        {
            var lbs = Make("level" + (i + 1), menu.levelsGOs[0].transform, typeof(RectTransform), typeof(Button)).AddComponent<LevelButtonScr>();
            lbs.level = i + 1;
            lbs.star = Add<Image>("star", lbs.transform, typeof(RectTransform));
        }
        var title = Make("title", menu.menuGO.transform, typeof(RectTransform), typeof(Text)).AddComponent<tranUItext>();
        title.words = new[] { "Play", "Играть" };
        menu.trui = new[] { title };
        foreach (GameObject g in new[] { menu.optionsGO, menu.shopGO, menu.bonusClicker, menu.levelsGOs[0], menu.levelsGOs[1], menu.hardStuff[0] })
            g.SetActive(false);

        GameObject place = At(Make("menuStart", null, typeof(SpriteRenderer)), -6, -2);
        Make("black", place.transform, typeof(SpriteRenderer));
        Make("frame", place.transform, typeof(SpriteRenderer));
        Make("fill", place.transform, typeof(MeshRenderer));
        place.AddComponent<MenuStartPlaceScr>().heroPics = new[] { Add<SpriteRenderer>("pic", place.transform) };
        GameObject copy = Engine.Prefab("menuHero");
        Body(copy);
        var mh = copy.AddComponent<MenuHeroScr>();
        mh.speed = 5;
        mh.jumpPower = 10.7f;
        mh.minYspeed = -15;
        Make("bg").AddComponent<MenuBGscr>().heroCopy = copy;
    }

    /// <summary>The start place's children: black, frame, fill mesh, spare, hero count text.</summary>
    public static T StartPlace<T>(float x, float y) where T : StartPlaceScr
    {
        GameObject go = At(Make("startPlace", null, typeof(AudioSource)), x, y);
        Make("black", go.transform, typeof(SpriteRenderer));
        Make("frame", go.transform, typeof(SpriteRenderer));
        Make("fill", go.transform, typeof(MeshRenderer));
        Make("spare", go.transform);
        Make("text", go.transform, typeof(TextMesh));
        T sp = go.AddComponent<T>();
        sp.heroPics = new SpriteRenderer[4];
        for (int i = 0; i < 4; i++) sp.heroPics[i] = Add<SpriteRenderer>("heroPic" + i, go.transform);
        return sp;
    }

    /// <summary>The gate's children: colour, enter, fill mesh, cover, keyhole, skull.</summary>
    public static T Gate<T>(float x, float y, int type = 0) where T : FinishGOScr
    {
        GameObject go = At(Make("finish", null, typeof(AudioSource), typeof(BoxCollider2D)), x, y);
        Make("colour", go.transform, typeof(SpriteRenderer));
        Make("enter", go.transform, typeof(SpriteRenderer));
        Make("fill", go.transform, typeof(MeshRenderer));
        Make("cover", go.transform, typeof(SpriteRenderer));
        Make("keyhole", go.transform, typeof(SpriteRenderer), typeof(AudioSource)).SetActive(false);
        Make("skull", go.transform, typeof(SpriteRenderer), typeof(AudioSource)).SetActive(false);
        T gate = go.AddComponent<T>();
        gate.type = type;
        return gate;
    }

    /// <summary>
    /// A first-world level: camera, GameScr (die sound, music prefab, copy prefab), the hero, then
    /// what the caller adds (start places, gates, mechanics), then the level's UI. Without extras
    /// it is level 1: flat, one start place at x -6 and one gate at x 6.
    /// </summary>
    public static GameScr Level(Action<GameScr> extras = null, float startCopyTime = 2, float timeForStar = 30)
    {
        Camera(0, 0);
        var game = Make("game", null, typeof(AudioSource)).AddComponent<GameScr>();
        Sound("die", game.transform);
        game.musicBox = MusicBox();
        game.copyOfHero = CopyPrefab();
        game.startCopyTime = startCopyTime;
        game.timeForStar = timeForStar;
        Hero<HeroScr>(Make("hero"));
        if (extras == null)
        {
            StartPlace<StartPlaceScr>(-6, 0);
            Gate<FinishGOScr>(6, 0);
        }
        else extras(game);
        LevelUI();
        return game;
    }

    public static gameUIscr LevelUI()
    {
        var ui = Make("gameUI", null, typeof(RectTransform), typeof(Animator), typeof(AudioSource)).AddComponent<gameUIscr>();
        ui.pause = Make("pause", ui.transform, typeof(RectTransform));
        ui.finish = Make("finish", ui.transform, typeof(RectTransform), typeof(AudioSource));
        ui.speedUpButton = Make("speedUp", ui.transform, typeof(RectTransform), typeof(Button));
        ui.starY = Make("starY", ui.transform, typeof(RectTransform));
        ui.backOfStar = Make("backOfStar", ui.transform, typeof(RectTransform));
        ui.goNextId = Make("goNextId", ui.transform, typeof(RectTransform));
        ui.rateMeAsk = Make("rateMeAsk", ui.transform, typeof(RectTransform));
        foreach (GameObject g in new[] { ui.pause, ui.speedUpButton, ui.starY, ui.backOfStar, ui.goNextId, ui.rateMeAsk }) g.SetActive(false);
        GameObject star = Make("forStar", ui.transform, typeof(RectTransform), typeof(AudioSource));
        for (int i = 0; i < 4; i++) Make("star" + i, star.transform, typeof(RectTransform), typeof(Image));
        ui.fss = star.AddComponent<forStarScr>();
        return ui;
    }
}

/*
 * Builds every scene's objects in code and registers one builder per scene number with Engine, so
 * that loading a number runs its builder. The small helpers Make, Add, At and Ui create, parent
 * and place objects, and the builders compose them. A level is made from a camera, a controller
 * with a music box and a copy prefab, the hero, start places and gates, and then the level's UI.
 * Child order inside Body, Place and Gate is part of the contract, because the hero and place
 * scripts reach children by index. The hero's Awake reads GameScr.instance and its start places,
 * so each level creates its controller before the hero.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: each scene's objects built in code, as the editor would lay them out, and
/// registered with the stand-in engine under the game's scene numbers. Objects wake in the order
/// they are made here, so each level makes its controller first.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Registers scene 0 (starter), 1 (menu), the first world's levels as flat levels (scenes 2-49),
    /// the music level (50) and a second-world level (51).
    /// </summary>
    public static void RegisterAll()
    {
        // The starter scene holds a single object carrying StarterScr.
        Engine.AddScene(0, () => Make("starter", null, typeof(StarterScr)));
        Engine.AddScene(1, Menu);
        // The lambda ignores scene, so each of these 48 scenes builds the same default Flat
        // layout.
        for (int scene = 2; scene < 50; scene++) Engine.AddScene(scene, () => Level());
        // Passing extras replaces the default Flat, so this builder calls Flat itself and then
        // adds the tune object with its clip.
        Engine.AddScene(50, () => Level(g =>
        {
            Flat();
            Make("tune").AddComponent<MusicLevel49>().musicTLA = Level49Music;
        }));
        // W3Level gets no extras here, so this level has only its default goal.
        Engine.AddScene(51, () => W3Level());
    }

    /// <summary>
    /// Sets the parent first and then zeroes localPosition, so the object sits at its parent's
    /// origin, or at the world origin when parent is null.
    /// </summary>
    public static GameObject Make(string name, Transform parent = null, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        return go;
    }

    public static T Add<T>(string name, Transform parent = null, params Type[] more) where T : Component
    {
        GameObject go = Make(name, parent, more);
        // Reuses the T that one of the given component types already created, and adds one
        // otherwise, so the caller gets a single T.
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    public static GameObject At(GameObject go, float x, float y)
    {
        // Sets local coordinates with z 0 and returns the same object, so a call can be chained
        // around Make.
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static AudioSource Sound(string name, Transform parent) => Add<AudioSource>(name, parent);

    public static GameObject MusicBox()
    {
        // The prefab gets a MusicScr fed the shared menu and game clips, and each level stores it
        // in musicBox.
        GameObject box = Engine.Prefab("musicBox", typeof(AudioSource));
        Music(box);
        return box;
    }

    /// <summary>
    /// A hero body: collider, then children feet, shine, picture and top of the head; the second
    /// world's hero has its picture last (picLast).
    /// </summary>
    public static GameObject Body(GameObject go, bool picLast = false)
    {
        go.tag = "Player";
        go.AddComponent<Rigidbody2D>();
        // The body collider is 0.8 wide and 1 tall, so its bottom edge lies at y -0.5.
        go.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 1f);
        go.AddComponent<AudioSource>();
        go.AddComponent<MeFinishedScr>();
        // GroundCheck sits on that bottom edge as a thin 0.6 by 0.1 strip, and the hero scripts
        // find it by name to test for ground.
        At(Make("GroundCheck", go.transform, typeof(BoxCollider2D)), 0, -0.5f).GetComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.1f);
        Make("shine", go.transform, typeof(SpriteRenderer)).SetActive(false);
        // Children come out as GroundCheck 0, shine 1, pic 2, topHead 3, or with topHead and pic
        // swapped when picLast is set; HeroScr and HeroCopyScr take child 2 as the picture, which
        // matches only the default order.
        if (picLast) Make("topHead", go.transform);
        Make("pic", go.transform, typeof(SpriteRenderer), typeof(Animator), typeof(AnimationOfHero));
        if (!picLast) Make("topHead", go.transform);
        go.AddComponent<UnitScr>();
        return go;
    }

    public static T Hero<T>(GameObject go, bool picLast = false) where T : W2HeroMainScr
    {
        // The hero script is added last, after Body has added the UnitScr and all the children it
        // looks up.
        T h = Body(go, picLast).AddComponent<T>();
        h.speed = 7;
        h.jumpPower = 10.7f;
        // Falls faster than 15 units per second are cut back to -15 in the hero scripts'
        // FixedUpdate.
        h.minYspeed = -15;
        return h;
    }

    static GameObject Camera(float x, float y)
    {
        GameObject cam = At(Make("Main Camera", null, typeof(Camera)), x, y);
        // The MainCamera tag is what Camera.main looks for.
        cam.tag = "MainCamera";
        return cam;
    }

    /// <summary>
    /// These clips are static and shared, so every music box and every level refers to the same
    /// clip objects.
    /// </summary>
    public static readonly AudioClip MenuMusic = new AudioClip { name = "menu music" }, GameMusic = new AudioClip { name = "game music" },
        Level49Music = new AudioClip { name = "level 49 tune" };
    public static readonly Sprite On = new Sprite { name = "on" }, Off = new Sprite { name = "off" };

    static void Music(GameObject go)
    {
        var music = go.AddComponent<MusicScr>();
        music.menuMusic = MenuMusic;
        music.gameMusic = GameMusic;
    }

    /// <summary>
    /// RectTransform is put first in the component list, so each UI object gets a rect transform.
    /// </summary>
    static GameObject Ui(string name, Transform parent, params Type[] components)
        => Make(name, parent, new[] { typeof(RectTransform) }.Concat(components).ToArray());

    /// <summary>A sound or music toggle: its icon is child 1.</summary>
    static SoundButtonScr SoundButton(string name, Transform parent, bool isSound)
    {
        GameObject go = Ui(name, parent, typeof(Image));
        Ui("frame", go.transform, typeof(Image));
        // Each toggle starts by showing the On sprite on its icon.
        Ui("icon", go.transform, typeof(Image)).GetComponent<Image>().sprite = On;
        var button = go.AddComponent<SoundButtonScr>();
        button.isSound = isSound;
        button.On = On;
        button.Off = Off;
        button.sClick = Sound("click", go.transform);
        return button;
    }

    public static void Menu()
    {
        Camera(0, 0);
        Music(Make("music", null, typeof(AudioSource)));
        Make("ads").AddComponent<AdsScr>();
        // menuScr is created before the level buttons, because each LevelButtonScr registers
        // itself through menuScr.instance when it wakes.
        var menu = Make("menu", null, typeof(AudioSource)).AddComponent<menuScr>();
        menu.ausDie = Sound("die", menu.transform);
        Transform ui = Ui("menuUI", null).transform;
        menu.menuUI = ui.gameObject;
        menu.menuGO = Ui("main", ui);
        menu.optionsGO = Ui("options", ui);
        menu.shopGO = Ui("shop", ui);
        menu.starsCounter = Ui("stars", ui);
        menu.bUnlim = Ui("buyUnlim", menu.shopGO.transform, typeof(Button));
        menu.bonusClicker = Ui("bonus", ui);
        menu.world2 = Ui("world2", ui);
        menu.levelsGOs = new[] { Ui("levels", ui), Ui("levels2", ui) };
        menu.normStaf = new[] { Make("normal", ui) };
        menu.hardStuff = new[] { Make("hard", ui) };
        foreach (int level in new[] { 1, 2, 3, 50 })
        {
            // Levels above 49 go under the second levels screen; here only 50 does, while 1, 2 and
            // 3 go under the first.
            var lbs = Ui("level" + level, menu.levelsGOs[level > 49 ? 1 : 0].transform, typeof(Button)).AddComponent<LevelButtonScr>();
            lbs.level = level;
            lbs.star = Add<Image>("star", lbs.transform, typeof(RectTransform));
        }
        var title = Ui("title", menu.menuGO.transform, typeof(Text)).AddComponent<tranUItext>();
        // The words follow the order of LangScr's languages: English first, then Russian.
        title.words = new[] { "Play", "Играть" };
        menu.trui = new[] { title };
        var sbs = Ui("startButton", menu.menuGO.transform, typeof(Image), typeof(Animator)).AddComponent<SwitchButtonScr>();
        sbs.bord = new[] { sbs.GetComponent<Image>() };
        sbs.text = Add<Text>("label", sbs.transform, typeof(RectTransform));
        GameObject mode = Ui("modeSwitch", menu.menuGO.transform);
        // The four parts exist before TrueSwitchButtonScr is added.
        for (int i = 0; i < 4; i++) Ui("part" + i, mode.transform, typeof(Image));
        mode.AddComponent<TrueSwitchButtonScr>();
        SoundButton("sound", menu.optionsGO.transform, true);
        SoundButton("music", menu.optionsGO.transform, false);
        Ui("starCount", menu.starsCounter.transform, typeof(Text)).AddComponent<StarCounterTextScr>();
        Ui("hardStarCount", menu.starsCounter.transform, typeof(Text)).AddComponent<StarCounterTextScr>().isHard = true;
        var heroes = Ui("heroesCounter", menu.shopGO.transform, typeof(Animator), typeof(AudioSource)).AddComponent<HeroesCounterScr>();
        heroes.unlimGO = Ui("dancers", heroes.transform, typeof(Animator));
        heroes.ausJump = Sound("jump", heroes.transform);
        Ui("starsBG", ui, typeof(Image), typeof(Animator), typeof(AudioSource)).AddComponent<StarsBGScr>();
        Ui("dance", menu.bonusClicker.transform).AddComponent<DanceScr>().ausJump = Sound("jump", menu.bonusClicker.transform);
        // Hiding these panels leaves the main panel, stars counter and world2 visible when the
        // menu opens.
        foreach (GameObject g in new[] { menu.optionsGO, menu.shopGO, menu.bonusClicker, menu.levelsGOs[0], menu.levelsGOs[1], menu.hardStuff[0] })
            g.SetActive(false);

        GameObject place = At(Make("menuStart", null, typeof(SpriteRenderer)), -6, -2);
        Make("black", place.transform, typeof(SpriteRenderer));
        Make("frame", place.transform, typeof(SpriteRenderer));
        Make("fill", place.transform, typeof(MeshRenderer));
        // The menu's start place gets a single hero picture.
        place.AddComponent<MenuStartPlaceScr>().heroPics = new[] { Add<SpriteRenderer>("pic", place.transform) };
        GameObject copy = Engine.Prefab("menuHero");
        Body(copy);
        var mh = copy.AddComponent<MenuHeroScr>();
        // The menu hero walks at 5, slower than the 7 that level heroes get.
        mh.speed = 5;
        mh.jumpPower = 10.7f;
        mh.minYspeed = -15;
        // MenuBGscr instantiates this copy at the menu start place once every startCopyTime, up to
        // maxCopy times.
        Make("bg").AddComponent<MenuBGscr>().heroCopy = copy;
    }

    /// <summary>
    /// A start place (first or second world): children black, frame, fill mesh, spare and the
    /// hero count "text", then four hero pictures.
    /// </summary>
    public static T Place<T>(float x, float y) where T : Component
    {
        // Children come out as black 0, frame 1, fill 2, spare 3, text 4 and heroPic0..3 at 5..8.
        GameObject go = At(Make("startPlace", null, typeof(AudioSource)), x, y);
        Make("black", go.transform, typeof(SpriteRenderer));
        Make("frame", go.transform, typeof(SpriteRenderer));
        Make("fill", go.transform, typeof(MeshRenderer));
        Make("spare", go.transform);
        Make("text", go.transform, typeof(TextMesh));
        for (int i = 0; i < 4; i++) Make("heroPic" + i, go.transform, typeof(SpriteRenderer));
        T place = go.AddComponent<T>();
        // Range(5, 4) yields indices 5, 6, 7 and 8, which are exactly the four hero pictures.
        SpriteRenderer[] pics = Enumerable.Range(5, 4).Select(i => go.transform.GetChild(i).GetComponent<SpriteRenderer>()).ToArray();
        if (place is StartPlaceScr sp) sp.heroPics = pics;
        if (place is W3StartPlaceScr w3) w3.heroPics = pics;
        return place;
    }

    /// <summary>A gate (first or second world): children colour, enter, fill mesh, cover, keyhole, skull.</summary>
    public static T Gate<T>(float x, float y, int type = 0) where T : Component
    {
        // The gate carries its own collider and sound; the keyhole and skull children start
        // hidden.
        GameObject go = At(Make("finish", null, typeof(AudioSource), typeof(BoxCollider2D)), x, y);
        Make("colour", go.transform, typeof(SpriteRenderer));
        Make("enter", go.transform, typeof(SpriteRenderer));
        Make("fill", go.transform, typeof(MeshRenderer));
        Make("cover", go.transform, typeof(SpriteRenderer));
        Make("keyhole", go.transform, typeof(SpriteRenderer), typeof(AudioSource)).SetActive(false);
        Make("skull", go.transform, typeof(SpriteRenderer), typeof(AudioSource)).SetActive(false);
        // The type is set after the component is added, and only on the two gate kinds that have
        // the field.
        T gate = go.AddComponent<T>();
        if (gate is FinishGOScr f) f.type = type;
        if (gate is W3FinishPlaceScr w3) w3.type = type;
        return gate;
    }

    /// <summary>Level 1's ground plan: one start place at x -6 and one gate at x 6.</summary>
    public static void Flat()
    {
        // The start place and the gate sit on the same row, 12 units apart.
        Place<StartPlaceScr>(-6, 0);
        Gate<FinishGOScr>(6, 0);
    }

    /// <summary>
    /// A first-world level: camera, GameScr (die sound, music prefab, copy prefab), the hero, then
    /// what the caller adds (start places, gates, mechanics), then the level's UI. Without extras
    /// it is level 1 (Flat).
    /// </summary>
    public static GameScr Level(Action<GameScr> extras = null, float startCopyTime = 2, float timeForStar = 30)
    {
        Camera(0, 0);
        var game = Make("game", null, typeof(AudioSource)).AddComponent<GameScr>();
        // Only the die sound child is created here; it is not stored on GameScr.
        Sound("die", game.transform);
        game.musicBox = MusicBox();
        GameObject copy = Engine.Prefab("copy");
        // The copy prefab is built as a full hero body with HeroCopyScr and the same speed
        // settings as the player.
        Hero<HeroCopyScr>(copy);
        game.copyOfHero = copy;
        game.startCopyTime = startCopyTime;
        game.timeForStar = timeForStar;
        // The hero is made after the controller so its Awake finds GameScr.instance, but before
        // the extras add the start places.
        Hero<HeroScr>(Make("hero"));
        (extras ?? (g => Flat()))(game);
        // The UI is built last, after every gameplay object.
        LevelUI();
        return game;
    }

    public static gameUIscr LevelUI()
    {
        var ui = Ui("gameUI", null, typeof(Animator), typeof(AudioSource)).AddComponent<gameUIscr>();
        ui.pause = Ui("pause", ui.transform);
        SoundButton("sound", ui.pause.transform, true);
        SoundButton("music", ui.pause.transform, false);
        ui.finish = Ui("finish", ui.transform, typeof(AudioSource));
        ui.speedUpButton = Ui("speedUp", ui.transform, typeof(Button));
        ui.starY = Ui("starY", ui.transform);
        ui.backOfStar = Ui("backOfStar", ui.transform);
        ui.goNextId = Ui("goNextId", ui.transform);
        ui.rateMeAsk = Ui("rateMeAsk", ui.transform);
        ui.rateMeAsk.AddComponent<RateMeTryScr>();
        // Every panel except finish and forStar starts hidden.
        foreach (GameObject g in new[] { ui.pause, ui.speedUpButton, ui.starY, ui.backOfStar, ui.goNextId, ui.rateMeAsk }) g.SetActive(false);
        GameObject star = Ui("forStar", ui.transform, typeof(AudioSource));
        // The four star images exist before forStarScr is added to their parent.
        for (int i = 0; i < 4; i++) Ui("star" + i, star.transform, typeof(Image));
        ui.fss = star.AddComponent<forStarScr>();
        return ui;
    }

    /// <summary>
    /// A second-world level: camera, W3GameScr, the start place with its ghost prefab, the hero,
    /// then what the caller adds (by default one goal at x 6), then the level's UI.
    /// </summary>
    public static W3GameScr W3Level(Action extras = null)
    {
        Camera(0, 0);
        var game = Make("game", null, typeof(AudioSource)).AddComponent<W3GameScr>();
        Sound("die", game.transform);
        game.musicBox = MusicBox();
        // In this world the start place holds the copy prefab itself, in heroCopy, instead of the
        // controller holding it.
        var place = Place<W3StartPlaceScr>(-6, 0);
        GameObject ghost = Engine.Prefab("ghost");
        Hero<W3CopyScr>(ghost);
        place.heroCopy = ghost;
        // True for picLast puts topHead before pic in this hero's children.
        Hero<W3HeroScr>(Make("hero"), true);
        // Without extras the level gets one goal at x 6; with extras, the callback places every
        // goal.
        if (extras == null) Gate<W3FinishPlaceScr>(6, 0);
        else extras();
        var ui = Ui("gameUI", null, typeof(Animator), typeof(AudioSource)).AddComponent<W3GameUIScr>();
        // The rate-me and pause panels start hidden.
        Ui("RateMeAsk", ui.transform).SetActive(false);
        Ui("pause_block", ui.transform).SetActive(false);
        Ui("finish", ui.transform, typeof(AudioSource));
        ui.bNewHero = Ui("newHero", ui.transform, typeof(Button));
        return game;
    }
}

/*
 * Checks the second-world scripts in scene 51 and in scene 52, which each test registers with
 * Engine.AddScene and fills through Scenes.W3Level plus its own objects. The hero is steered with
 * keys or the W3GameUIScr direction calls, W3StartPlaceScr keeps a record of each run that
 * Host.Steps turns into a sequence for the asserts, and rewound runs come back as W3CopyScr
 * ghosts. Asserts read the win state, saved progress, ghost counts, time scale and active objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SecondWorldTests
{
    /// <summary>
    /// Ghosts are counted from the active W3CopyScr objects; each rewind adds one.
    /// </summary>
    static W3CopyScr[] Ghosts() => Object.FindObjectsOfType<W3CopyScr>();

    [Fact]
    public void KeysMoveAndRecordTheHeroThatWinsAtTheGoal()
    {
        Host.Fresh();
        // The saved hero count must survive the win unchanged at 7.
        PlayerPrefs.SetInt("heroes", 7);
        Host.Load(51);
        // A is tapped, then W and D are pressed and kept held until the win.
        Host.Key(KeyCode.A);
        Host.Key(KeyCode.A, false);
        Host.Key(KeyCode.W);
        Host.Key(KeyCode.D);
        Assert.True(Host.RunUntil(() => W3GameScr.instance.isWin));
        Assert.Equal(new[] { 1, 2, 5, 3 }, Host.Steps(W3StartPlaceScr.getHMW()));
        // The two timed UI events are called directly; after them w2lastLevel is 2, key "50" is 1
        // and the win screen animation is playing.
        W3GameUIScr.instance.eventOnTime();
        W3GameUIScr.instance.ventOnTime2();
        Assert.Equal(2, PlayerPrefs.GetInt("w2lastLevel", 1));
        Assert.Equal(1, PlayerPrefs.GetInt("50"));
        Assert.Equal(7, PlayerPrefs.GetInt("heroes"));
        Assert.Equal("winScreenShow", W3GameUIScr.instance.GetComponent<Animator>().state);
    }

    [Fact]
    public void AWinAreaWinsOnlyOnceAllItsCollidersAreIn()
    {
        Host.Fresh();
        Engine.AddScene(52, () => Scenes.W3Level(() =>
        {
            // The area at x 3 lists the hero's collider and "away", which is never moved there.
            var area = Scenes.At(Scenes.Make("area", null, typeof(BoxCollider2D)), 3, 0).AddComponent<WinAreaScr>();
            area.col = new Collider2D[] { Object.FindObjectOfType<W3HeroScr>().GetComponent<BoxCollider2D>(), Scenes.Make("away", null, typeof(BoxCollider2D)).GetComponent<Collider2D>() };
        }));
        Host.Load(52);
        W3GameUIScr.instance.dRight();
        // While "away" is listed, moving right gives no win within 2.
        Assert.False(Host.RunUntil(() => W3GameScr.instance.isWin, 2));
        // With only the hero listed and the hero put back at x -6, moving right wins within 2.
        Object.FindObjectOfType<WinAreaScr>().col = new[] { W3HeroScr.instance.GetComponent<Collider2D>() };
        W3HeroScr.instance.setX(-6);
        Assert.True(Host.RunUntil(() => W3GameScr.instance.isWin, 2));
    }

    [Fact]
    public void RewindKeepsEachRunAsOneGhostUntilTheTriesRunOut()
    {
        Host.Fresh();
        // A limit of 3 heroes allows two rewinds.
        Engine.AddScene(52, () => { Scenes.W3Level(); Object.FindObjectOfType<W3StartPlaceScr>().maxHeroes = 3; });
        Host.Load(52);
        W3GameUIScr.instance.dRight();
        Engine.Run(0.5f);
        // Rewinding after 0.5 s of moving right leaves one ghost, shows "1" on the start place and
        // keeps the first run's record at index 0.
        W3GameUIScr.instance.clkGoBack();
        Engine.Run(0.05f);
        Assert.Single(Ghosts());
        Assert.Equal("1", Object.FindObjectOfType<W3StartPlaceScr>().transform.Find("text").GetComponent<TextMesh>().text);
        Assert.Equal(new[] { 3, 2 }, Host.Steps(W3StartPlaceScr.getHMW(0)));
        float x = Ghosts()[0].getX();
        // Once the next run starts with dUp, the ghost moves right as the first run did.
        W3GameUIScr.instance.dUp();
        Engine.Run(0.3f);
        Assert.True(Ghosts()[0].getX() > x);

        // The second rewind makes a second ghost and hides bNewHero.
        W3GameUIScr.instance.clkGoBack();
        Engine.Run(0.05f);
        Assert.Equal(2, Ghosts().Length);
        Assert.False(W3GameUIScr.instance.bNewHero.activeSelf);

        // Restart removes all ghosts and leaves one record in hmws.
        W3GameUIScr.instance.clkRestart();
        Engine.Frame();
        Assert.Empty(Ghosts());
        Assert.Single(W3StartPlaceScr.hmws);
    }

    [Fact]
    public void KillTriggerPauseAndAPressWhileTheHeroIsGone()
    {
        Host.Fresh();
        Engine.AddScene(52, () => Scenes.W3Level(() =>
            Scenes.At(Scenes.Make("spikes", null, typeof(BoxCollider2D)), 0, 0).AddComponent<KillTrigerScr>()));
        Host.Load(52);
        // Pause stops time through Time.timeScale 0 and shows pause_block; resume sets it back to
        // 1.
        W3GameUIScr.instance.clkPause();
        Assert.Equal(0, Time.timeScale);
        Assert.True(W3GameUIScr.instance.transform.Find("pause_block").gameObject.activeSelf);
        W3GameUIScr.instance.clkResume();
        Assert.Equal(1, Time.timeScale);
        Animator picture = W3HeroScr.instance.transform.Find("pic").GetComponent<Animator>();
        W3GameUIScr.instance.dRight();
        Assert.True(Host.RunUntil(() => picture.state == "die", 2));
        Assert.True(Host.RunUntil(() => W3HeroScr.instance == null, 3));
        // A direction call after the hero is destroyed must not bring a hero back.
        W3GameUIScr.instance.dLeft();
        Engine.Frame();
        Assert.Empty(Object.FindObjectsOfType<W3HeroScr>());
    }

    [Fact]
    public void HardLevelTwoStepsTheHeroThroughItsPlaces()
    {
        Host.Fresh();
        Engine.AddScene(52, () => Scenes.W3Level(() =>
            Scenes.Make("steps").AddComponent<W2HardLvl2>().poses = new[] { new Vector3(1, 1, 0), new Vector3(2, 2, 0), new Vector3(3, 3, 0) }));
        Host.Load(52);
        var steps = Object.FindObjectOfType<W2HardLvl2>();
        steps.dRight();
        Assert.Equal(-6, W3HeroScr.instance.getX());
        // After dLeft, dRight and dUp the hero sits on the third pose with gravityScale 0.
        steps.dLeft();
        steps.dRight();
        steps.dUp();
        Assert.Equal(new Vector3(3, 3, 0), W3HeroScr.instance.getXY());
        Assert.Equal(0, W3HeroScr.instance.GetComponent<Rigidbody2D>().gravityScale);
    }

    [Fact]
    public void FinaleLightsWhenAllBlocksShineOrTheHeroTouchesIt()
    {
        Host.Fresh();
        // Kept so the playing clip can be compared by reference.
        var endMusic = new AudioClip();
        Engine.AddScene(52, () => Scenes.W3Level(() =>
        {
            var fin = Scenes.At(Scenes.Make("finale", null, typeof(BoxCollider2D)), 20, 0).AddComponent<FinishW3Scr>();
            fin.ferverk = Scenes.Make("fireworks");
            fin.toEnab = Scenes.Make("lights");
            fin.anim1 = Scenes.Make("anim1");
            fin.anim2 = Scenes.Make("anim2");
            fin.blocks = new[] { Scenes.Make("block", null, typeof(SpriteRenderer)) };
            fin.toDis = new[] { Scenes.Make("wall") };
            // Two drop prefabs; the second path must leave more than five "drop(Clone)" objects.
            fin.rain = new[] { Engine.Prefab("drop"), Engine.Prefab("drop") };
            fin.endMusic = endMusic;
            fin.musicTLA = new AudioClip();
            // All four start inactive, so the asserts show which ones the finale turns on.
            foreach (GameObject g in new[] { fin.ferverk, fin.toEnab, fin.anim1, fin.anim2 }) g.SetActive(false);
        }));
        Host.Load(52);
        var finale = Object.FindObjectOfType<FinishW3Scr>();
        W3GameUIScr.instance.dUp();
        // With the block still active, dUp leads to anim1 within 6, fireworks and lights on, the
        // wall off and endMusic playing.
        Assert.True(Host.RunUntil(() => finale.anim1.activeSelf, 6));
        Assert.True(finale.ferverk.activeSelf && finale.toEnab.activeSelf && !finale.toDis[0].activeSelf);
        Assert.Same(endMusic, MusicScr.instance.GetComponent<AudioSource>().clip);

        Host.Load(52);
        finale = Object.FindObjectOfType<FinishW3Scr>();
        // With the block off and the hero placed at the finale's x of 20, anim2 plays instead and
        // the fireworks stay off.
        finale.blocks[0].SetActive(false);
        W3HeroScr.instance.setX(20);
        W3GameUIScr.instance.dUp();
        Assert.True(Host.RunUntil(() => finale.anim2.activeSelf, 6));
        Assert.False(finale.ferverk.activeSelf);
        Assert.True(Object.FindObjectsOfType<Transform>().Count(t => t.name == "drop(Clone)") > 5);
    }
}

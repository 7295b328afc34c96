/*
 * Plays whole levels through the game UI and checks wins, stored progress and level rules.
 * LevelTests covers the plain win and the stored hero count, which copies spend past the free
 * level and a win gives back, and also play with no heroes or with unlimited ones. LevelRuleTests
 * covers finish gates, stars, the pause and scene buttons, bullets, an arrival-order rule and a
 * level with two paths. Each test begins with Host.Fresh, loads its scenes through Host and
 * advances play with Engine and Host.RunUntil.
 */
using System.Linq;
using UnityEngine.UI;
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void RightButtonPlaysLevelOneToTheWin()
    {
        Host.Fresh();
        Host.Load(2);
        gameUIscr.instance.dRight();
        // RunUntil allows up to 20 seconds of frames by default and fails the check if no win
        // comes by then.
        Assert.True(Host.RunUntil(() => GameScr.instance.isWin));
        Assert.Equal(2, GameScr.instance.countOfCopy);
        // Host.Steps reads the writer's steps until getStep reports none; the single right press
        // is expected to be one step with move 3.
        Assert.Equal(new[] { 3 }, Host.Steps(GameScr.instance.getHMW(0)));
        Assert.Equal("winScreenShow", gameUIscr.instance.GetComponent<Animator>().state);
        // The win stores lastLevel 2, while the default of 1 would show that nothing was saved.
        Assert.Equal(2, PlayerPrefs.GetInt("lastLevel", 1));
        // heroes is read with MaxHeroes as its default, so this passes whether the win stored
        // MaxHeroes or left the key unset.
        Assert.Equal(MyConst.MaxHeroes, PlayerPrefs.GetInt("heroes", MyConst.MaxHeroes));
    }

    [Fact]
    public void PastTheFreeLevelCopiesSpendHeroesThatComeBackOnTheWin()
    {
        Host.Fresh();
        // Scene numbers run one above level numbers (scene 3 is level 2), so this scene is the
        // level right after freeLevel.
        int scene = MyConst.freeLevel + 2;
        Engine.AddScene(scene, () => Scenes.Level());
        PlayerPrefs.SetInt("heroes", 5);
        Host.Load(scene);
        gameUIscr.instance.dRight();
        Assert.True(Host.RunUntil(() => GameScr.instance.countOfCopy == 1));
        Assert.Equal(4, PlayerPrefs.GetInt("heroes"));
        Assert.True(Host.RunUntil(() => GameScr.instance.isWin));
        Assert.Equal(5, PlayerPrefs.GetInt("heroes"));
    }

    [Fact]
    public void WithNoHeroesLeftNoCopyComesAndUnlimitedSpendsNone()
    {
        Host.Fresh();
        int scene = MyConst.freeLevel + 2;
        Engine.AddScene(scene, () => Scenes.Level());
        PlayerPrefs.SetInt("heroes", 0);
        Host.Load(scene);
        gameUIscr.instance.dRight();
        // With no heroes stored, no copy is expected to appear within six seconds.
        Assert.False(Host.RunUntil(() => GameScr.instance.countOfCopy > 0, 6));

        MyConst.isUnlim = true;
        Host.Load(scene);
        gameUIscr.instance.dRight();
        Assert.True(Host.RunUntil(() => GameScr.instance.isWin));
        // With isUnlim set, the level is won while the stored count stays at zero.
        Assert.Equal(0, PlayerPrefs.GetInt("heroes"));
    }
}

public class LevelRuleTests
{
    /// <summary>
    /// The hero's MeFinishedScr, read afresh each time because the hero changes with every load.
    /// </summary>
    static MeFinishedScr Hero => HeroScr.instance.GetComponent<MeFinishedScr>();

    [Fact]
    public void DistanceGateOpensAfterTheHerosWalkAndSkullGateAfterACopyDies()
    {
        Host.Fresh();
        // A startCopyTime of 100 keeps copies out of this part. From the start place at x -6, x
        // 7.5 is 13.5 units and x 9 is 15 units, either side of distForT2 = 14.
        Host.Level(g => { Scenes.Place<StartPlaceScr>(-6, 0); Scenes.Gate<FinishGOScr>(6, 0, 2).distForT2 = 14; }, startCopyTime: 100);
        gameUIscr.instance.dRight();
        Assert.True(Host.RunUntil(() => HeroScr.instance.getX() > 7.5f, 3));
        Assert.False(Hero.isFinish);
        Assert.True(Host.RunUntil(() => HeroScr.instance.getX() > 9, 1));
        // Child 4 of the gate is expected to play its sound once the hero has gone past that
        // distance.
        Assert.True(GameScr.instance.fgs[0].transform.GetChild(4).GetComponent<AudioSource>().isPlaying);
        // The hero is past the gate at x 6, so turning left brings it back to the gate, now open.
        gameUIscr.instance.dLeft();
        Assert.True(Host.RunUntil(() => Hero.isFinish, 1));

        Host.Level(g => { Scenes.Place<StartPlaceScr>(-6, 0); Scenes.Gate<FinishGOScr>(6, 0, 3); });
        // With 3 as the third argument to Scenes.Gate, the game is expected to wait for a death.
        Assert.True(GameScr.instance.waitForDeath);
        gameUIscr.instance.dRight();
        Assert.True(Host.RunUntil(() => HeroScr.instance.getX() > 6, 3));
        gameUIscr.instance.uRight();
        Assert.True(Host.RunUntil(() => GameScr.instance.countOfCopy == 1, 2));
        Engine.Frame();
        Engine.Frame();
        // Two extra frames show that the hero, though it passed the gate, is not finished while
        // the copy lives.
        Assert.False(Hero.isFinish);
        HeroCopyScr copy = Object.FindObjectOfType<HeroCopyScr>();
        Host.Bullet(copy.getX(), copy.getY());
        Assert.True(Host.RunUntil(() => copy == null, 0.2f));
        // The hero may already be gone when this check runs, so a null instance also counts.
        Assert.True(Host.RunUntil(() => HeroScr.instance == null || Hero.isFinish, 0.2f));
    }

    [Fact]
    public void StarIsLostWhenItsTimeRunsOutAndHardModeGivesTheRedStar()
    {
        Host.Fresh();
        Host.Level(null, timeForStar: 1);
        gameUIscr.instance.dRight();
        Assert.True(Host.RunUntil(() => GameScr.instance.isWin));
        // eventOnTime is called directly to store the result; with timeForStar 1 the star is lost
        // and key "2" holds 0.
        gameUIscr.instance.eventOnTime();
        Assert.Equal(0, PlayerPrefs.GetInt("2"));

        Host.Level(null);
        gameUIscr.instance.dRight();
        Assert.True(Host.RunUntil(() => GameScr.instance.isWin));
        gameUIscr.instance.eventOnTime();
        gameUIscr.instance.ventOnTime2();
        // With the default 30 seconds the star is won, stored as 1 under key "2", and the getStar
        // animation and starY show.
        Assert.Equal(1, PlayerPrefs.GetInt("2"));
        Assert.Equal("getStar", gameUIscr.instance.GetComponent<Animator>().state);
        Assert.True(gameUIscr.instance.starY.activeSelf);

        MyConst.isHard = true;
        Host.Level(g =>
        {
            Scenes.Flat();
            Scenes.Make("hardStar", null, typeof(BoxCollider2D)).AddComponent<HardStarScr>();
        });
        // Child 3 of fss is the star image, gray until the hero picks up the hard star on the way.
        Image star = gameUIscr.instance.fss.transform.GetChild(3).GetComponent<Image>();
        Assert.Equal(MyConst.grayStar, star.color);
        gameUIscr.instance.dRight();
        Assert.True(Host.RunUntil(() => GameScr.instance.isWin));
        Assert.Equal(MyConst.redStar, star.color);
        gameUIscr.instance.eventOnTime();
        // The hard-mode star is stored under key "h2".
        Assert.Equal(1, PlayerPrefs.GetInt("h2"));
    }

    [Fact]
    public void PauseResumeSpeedUpRestartNextMenuAndEscape()
    {
        Host.Fresh();
        Host.Load(8);
        gameUIscr ui = gameUIscr.instance;
        ui.dRight();
        Assert.Equal(1, Time.timeScale);
        ui.clkPause();
        Assert.True(ui.pause.activeSelf);
        // Pausing stops time and the music; resuming brings back both.
        Assert.Equal(0, Time.timeScale);
        Assert.False(MusicScr.instance.GetComponent<AudioSource>().isPlaying);
        ui.clkResume();
        Assert.Equal(1, Time.timeScale);
        Assert.True(MusicScr.instance.GetComponent<AudioSource>().isPlaying);
        // The speed-up button is expected to appear within three seconds of play.
        Assert.True(Host.RunUntil(() => ui.speedUpButton.activeSelf, 3));
        ui.speedUp();
        Assert.Equal(2, Time.timeScale);
        Assert.False(ui.speedUpButton.GetComponent<Button>().interactable);
        ui.clkRestart();
        Engine.Frame();
        // loadedScenes holds both the first load of scene 8 and the restart.
        Assert.Equal(new[] { 8, 8 }, Engine.loadedScenes);
        // From the zero set by Host.Fresh, the restart adds 0.4 ad points.
        Assert.Equal(0.4f, MyConst.adsPoints);
        gameUIscr.instance.clkNext();
        Engine.Frame();
        Assert.Equal(9, Host.Scene);
        Host.Key(KeyCode.Escape);
        Assert.True(gameUIscr.instance.isPause);
        Host.Key(KeyCode.Escape, false);
        Host.Key(KeyCode.Escape);
        // The first Escape press pauses. After a release, the next press leaves for scene 1.
        Assert.Equal(1, Host.Scene);
    }

    [Fact]
    public void BulletsKillTheHeroByBodyOrFeetAndCopiesThenBurst()
    {
        Host.Fresh();
        Host.Level(g => { Scenes.Flat(); Host.Bullet(-3, -0.6f); });
        Animator picture = HeroScr.instance.transform.GetChild(2).GetComponent<Animator>();
        BulletScr bullet = Object.FindObjectOfType<BulletScr>();
        gameUIscr.instance.dRight();
        // Child 2 of the hero holds the picture whose Animator shows the die state.
        Assert.True(Host.RunUntil(() => picture.state == "die", 1));
        Assert.True(gameUIscr.instance.blockControll);
        Assert.True(bullet.transform.GetChild(1).gameObject.activeSelf);
        Assert.True(Host.RunUntil(() => bullet == null, 0.5f));
        // After the death, controls are blocked and the burst, the bullet's child 1, shows. The
        // bullet is gone within 0.5 seconds, and a second load follows within two seconds.
        Assert.True(Host.RunUntil(() => Engine.loadedScenes.Count == 2, 2));

        Host.Level(g => { Scenes.Flat(); });
        gameUIscr.instance.dRight();
        Assert.True(Host.RunUntil(() => GameScr.instance.countOfCopy == 1));
        HeroCopyScr copy = Object.FindObjectOfType<HeroCopyScr>();
        // A bullet half a unit ahead of the copy kills it within 0.2 seconds.
        Host.Bullet(copy.getX() + 0.5f, copy.getY());
        Assert.True(Host.RunUntil(() => copy == null, 0.2f));
        Assert.True(GameScr.instance.transform.GetChild(0).GetComponent<AudioSource>().isPlaying);
        // Only the copy dies: the game's child 0 plays a sound and the hero stays.
        Assert.NotNull(HeroScr.instance);
        // A burst shown a second time starts again from its centre.
        GameObject burst = Host.Bullet(40, 40).transform.GetChild(1).gameObject;
        burst.SetActive(true);
        Engine.Run(0.5f);
        burst.SetActive(true);
        // The check runs without a frame, so the first spark must be back at local x 0 as soon as
        // the burst is re-enabled.
        Assert.Equal(0, burst.transform.GetChild(0).localPosition.x);

        // A second-world hero hit only at its feet dies as well.
        Engine.AddScene(52, () => Scenes.W3Level(() => Host.Bullet(-5, -0.62f)));
        Host.Load(52);
        picture = W3HeroScr.instance.transform.Find("pic").GetComponent<Animator>();
        W3GameUIScr.instance.dRight();
        Assert.True(Host.RunUntil(() => picture.state == "die", 0.5f));
    }

    [Fact]
    public void ArrivalsOutOfTheAskedOrderFailInsteadOfWinning()
    {
        Host.Fresh();
        MyConst.isHard = true;
        foreach (int heroN in new[] { 0, 2 })
        {
            Host.Level(g =>
            {
                var order = g.gameObject.AddComponent<HeroNotFirst>();
                order.heroN = heroN;
                order.aus = g.GetComponent<AudioSource>();
                order.enab = Scenes.Make("failed");
                order.dis = Scenes.Make("controls");
                order.enab.SetActive(false);
                Scenes.Flat();
                // In the second pass the hero does not start from the start place; it is put at x
                // -40 instead.
                if (heroN == 2) g.startFromPlace = false;
            });
            if (heroN == 2) HeroScr.instance.setX(-40);
            gameUIscr.instance.dRight();
            HeroNotFirst rule = GameScr.instance.GetComponent<HeroNotFirst>();
            Assert.True(Host.RunUntil(() => rule.enab.activeSelf, 8));
            Assert.False(rule.dis.activeSelf);
            Assert.True(GameScr.instance.cantWin);
            // Six more seconds of play show that no win follows once cantWin is set.
            Engine.Run(6);
            Assert.False(GameScr.instance.isWin);
        }
    }

    [Fact]
    public void MultiPathLevelKeepsEachFinishedPathAndWinsWhenEveryGateIsFull()
    {
        Host.Fresh();
        Engine.AddScene(3, () => Scenes.Level(g =>
        {
            g.typeOfLevel = 1;
            // Paths are added as 1 then 0, so the checks below show that sps and fgs end up sorted
            // by id.
            foreach (int id in new[] { 1, 0 })
            {
                Scenes.Place<StartPlaceWithIdScr>(-6, 10 * id).id = id;
                Scenes.Gate<FinishGOwithIDscr>(6, 10 * id).id = id;
            }
        }));
        Host.Load(3);
        Assert.Equal(new[] { 0, 1 }, GameScr.instance.sps.Select(s => s.id));
        Assert.Equal(new[] { 0, 1 }, GameScr.instance.fgs.Select(f => f.id));
        // The hero begins on path 0, whose start place is at y 0.
        Assert.Equal(0, HeroScr.instance.getY());
        gameUIscr.instance.dRight();
        Assert.True(Host.RunUntil(() => gameUIscr.instance.GetComponent<Animator>().state == "AnimNextId"));
        // Finishing path 0 shows AnimNextId and keeps its move writer in MemorieForFGS.hmw[0].
        Assert.NotNull(MemorieForFGS.hmw[0]);
        gameUIscr.instance.switchPath();
        Engine.Frame();
        Assert.Equal(1, HeroScr.instance.id);
        Assert.Equal(10, HeroScr.instance.getY());
        // After the switch the hero is on path 1 at y 10, and path 0 is replayed by one copy.
        Assert.Equal(1, GameScr.instance.countOfCopy);
        gameUIscr.instance.dRight();
        Assert.True(Host.RunUntil(() => GameScr.instance.isWin));
        // The win comes once every gate, of both ids, is finished.
        Assert.True(GameScr.instance.fgs.All(f => ((FinishGOwithIDscr)f).isFinished));

        gameUIscr.instance.clkRestart();
        // A restart clears the kept writer and sets the path id back to 0.
        Assert.Null(MemorieForFGS.hmw[0]);
        Assert.Equal(0, MemorieForFGS.heroId);
    }
}

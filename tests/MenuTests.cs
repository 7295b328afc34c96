/*
 * Checks the start scene, the menu and the game UI of levels by loading scenes, seeding
 * PlayerPrefs and calling click methods directly. Assertions read MyConst statics, saved prefs,
 * active GameObjects, recorded animator states, the music player and the scenes the engine loaded,
 * which show scene 0 handing over to the menu in scene 1 and the level 2 button loading scene 3.
 * Click methods that change scene are followed by Engine.Frame or Engine.Run so the load takes
 * effect before Host.Scene is read. The Find helper uses Single, so each lookup also asserts that
 * exactly one object matches.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Throws when no object or several match, so a lookup fails loudly if the scene has
    /// duplicates.
    /// </summary>
    static T Find<T>(System.Func<T, bool> which) where T : Object => Object.FindObjectsOfType<T>().Single(which);

    /// <summary>
    /// The menu holds a single tranUItext, whose text is the play caption, "Play" in English.
    /// </summary>
    static string Title() => Find<tranUItext>(t => true).GetComponent<Text>().text;

    [Fact]
    public void StartTakesTheSavedOrTheMachinesLanguageThenOpensTheMenu()
    {
        Host.Fresh();
        // A saved "lang" wins: scene 0 goes on to scene 1 and the caption comes out in Russian.
        PlayerPrefs.SetString("lang", "Russian");
        Host.Load(0);
        Assert.Equal(new[] { 0, 1 }, Engine.loadedScenes);
        Assert.Equal("Russian", LangScr.getLang());
        Assert.Equal("Играть", Title());

        Host.Fresh();
        // Without a saved "lang", MyConst.language takes the name of Application.systemLanguage,
        // the active language is expected to be English, and the menu is still reached.
        Host.Load(0);
        Assert.Equal(Application.systemLanguage.ToString(), MyConst.language);
        Assert.Equal("English", LangScr.getLang());
        Assert.Equal(1, Host.Scene);
    }

    [Fact]
    public void MenuReadsSettingsCountsStarsAndRestoresUnlimited()
    {
        Host.Fresh();
        // Music is off but there is no "sound" key, so sound stays on; keys "1" and "2" give two
        // normal stars, "h1" one hard star, and "unlim" restores the unlimited mode at load.
        PlayerPrefs.SetInt("music", 0);
        PlayerPrefs.SetInt("1", 1);
        PlayerPrefs.SetInt("2", 1);
        PlayerPrefs.SetInt("h1", 1);
        PlayerPrefs.SetInt("unlim", 1);
        Host.Load(1);
        Assert.False(MyConst.isMusic);
        Assert.True(MyConst.isSound);
        Assert.Equal("2", Find<StarCounterTextScr>(s => !s.isHard).GetComponent<Text>().text);
        Assert.Equal("1", Find<StarCounterTextScr>(s => s.isHard).GetComponent<Text>().text);
        Assert.True(MyConst.isUnlim);
        // Unlimited mode hides the buy button bUnlim and shows bonusClicker.
        Assert.False(menuScr.instance.bUnlim.activeSelf);
        Assert.True(menuScr.instance.bonusClicker.activeSelf);
        Assert.False(MusicScr.instance.GetComponent<AudioSource>().isPlaying);

        // Turning music back on and reloading starts the menu clip.
        PlayerPrefs.SetInt("music", 1);
        Host.Load(1);
        Assert.Same(Scenes.MenuMusic, MusicScr.instance.GetComponent<AudioSource>().clip);
        Assert.True(MusicScr.instance.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void ScreensOpenAndEscapeGoesBackThenQuits()
    {
        Host.Fresh();
        Host.Load(1);
        menuScr m = menuScr.instance;
        m.clkLevels();
        // The level list replaces the menu, and Escape on it goes back to the menu instead of
        // quitting.
        Assert.True(m.levelsGOs[0].activeSelf && !m.menuGO.activeSelf);
        Host.Key(KeyCode.Escape);
        Assert.True(m.menuGO.activeSelf && !m.levelsGOs[0].activeSelf);
        m.clkLevel2();
        Assert.True(m.levelsGOs[1].activeSelf);
        m.clkOptions();
        // Options also hides the star counter; clkBack restores the menu and counter and hides
        // options, shop and the second level list together.
        Assert.True(m.optionsGO.activeSelf && !m.starsCounter.activeSelf);
        m.clkShop();
        Assert.True(m.shopGO.activeSelf);
        m.clkBack();
        Assert.True(m.menuGO.activeSelf && m.starsCounter.activeSelf && !m.optionsGO.activeSelf && !m.shopGO.activeSelf && !m.levelsGOs[1].activeSelf);
        Assert.False(Application.quitCalled);
        // Escape is released and pressed again, so the quit comes from a new press made on the
        // menu.
        Host.Key(KeyCode.Escape, false);
        Host.Key(KeyCode.Escape);
        Assert.True(Application.quitCalled);
    }

    [Fact]
    public void ContinueLoadsTheLastLevelPlayedInTheMode()
    {
        Host.Fresh();
        Host.Load(6);
        // Leaving scene 6 for the menu and pressing start returns to scene 6, the last one played
        // in normal mode.
        gameUIscr.instance.clkMenu();
        Engine.Frame();
        menuScr.instance.clkStart();
        Engine.Frame();
        Assert.Equal(6, Host.Scene);

        // In hard mode nothing has been played in this fresh state, so start goes to scene 2.
        MyConst.isHard = true;
        gameUIscr.instance.clkMenu();
        Engine.Frame();
        menuScr.instance.clkStart();
        Engine.Frame();
        Assert.Equal(2, Host.Scene);
    }

    [Fact]
    public void LevelButtonsShowOpenLockedAndStarredAndLoadOnlyOpenLevels()
    {
        Host.Fresh();
        // With lastLevel 2 and a star on level 1, buttons 1 and 2 are open and 3 is locked; level
        // 1's star uses star_onLevelButton_1 and level 2 shows none.
        PlayerPrefs.SetInt("lastLevel", 2);
        PlayerPrefs.SetInt("1", 1);
        Host.Load(1);
        menuScr.instance.clkLevels();
        LevelButtonScr Button(int level) => Find<LevelButtonScr>(b => b.level == level);
        Assert.True(Button(1).GetComponent<Button>().interactable);
        Assert.True(Button(1).star.gameObject.activeSelf);
        Assert.Equal(MyConst.star_onLevelButton_1, Button(1).star.color);
        Assert.False(Button(2).star.gameObject.activeSelf);
        Assert.False(Button(3).GetComponent<Button>().interactable);
        // A locked button must leave the menu in place, while level 2 loads scene 3.
        Button(3).clkLevel();
        Engine.Frame();
        Assert.Equal(1, Host.Scene);
        Button(2).clkLevel();
        Engine.Frame();
        Assert.Equal(3, Host.Scene);

        // With w2lastLevel 0, button 50 in the second list is locked.
        PlayerPrefs.SetInt("w2lastLevel", 0);
        Host.Load(1);
        menuScr.instance.clkLevel2();
        Assert.False(Button(50).GetComponent<Button>().interactable);
    }

    [Fact]
    public void ModeSwitchRecoloursSwapsRefreshesHidesTheSecondWorldAndKillsMenuHeroes()
    {
        Host.Fresh();
        PlayerPrefs.SetInt("lastLevel", 3);
        Host.Load(1);
        menuScr m = menuScr.instance;
        // Menu heroes are spawned over time; the wait allows up to 6 for the first.
        Assert.True(Host.RunUntil(() => Object.FindObjectsOfType<MenuHeroScr>().Length > 0, 6));
        MenuHeroScr hero = Object.FindObjectOfType<MenuHeroScr>();
        m.clkLevels();
        // FindObjectsOfType returns only active objects, so the button is fetched while the level
        // list is open and kept for the checks after the switch.
        LevelButtonScr second = Find<LevelButtonScr>(b => b.level == 2);
        m.clkBack();
        // Switching to hard resets countOfCopy, sets isHard, colours the border myRed, enlarges
        // child 2 to 2.05, swaps normStaf for hardStuff and hides world2.
        Find<TrueSwitchButtonScr>(t => true).clkSwitch();
        Assert.Equal(0, MenuBGscr.instance.countOfCopy);
        Assert.True(MyConst.isHard);
        Assert.Equal(MyConst.myRed, Find<SwitchButtonScr>(s => true).bord[0].color);
        Assert.Equal(new Vector3(2.05f, 2.05f, 1), Find<TrueSwitchButtonScr>(t => true).transform.GetChild(2).localScale);
        Assert.True(m.hardStuff[0].activeSelf && !m.normStaf[0].activeSelf && !m.world2.activeSelf);
        // Level 2 was open in normal mode through lastLevel 3 but is locked in hard mode and shows
        // the star_onLevelButton_3 colour.
        Assert.False(second.GetComponent<Button>().interactable);
        Assert.Equal(MyConst.star_onLevelButton_3, second.star.color);
        // Menu heroes already out play "die" and are destroyed within 2.2.
        Assert.Equal("die", hero.transform.GetChild(2).GetComponent<Animator>().state);
        Engine.Run(2.2f);
        Assert.True(hero == null);
    }

    [Fact]
    public void SoundAndMusicTogglesSaveAndBringBackTheSceneMusic()
    {
        Host.Fresh();
        Host.Load(1);
        menuScr.instance.clkOptions();
        // Both toggles start showing the Scenes.On sprite.
        Assert.All(Object.FindObjectsOfType<SoundButtonScr>(), b => Assert.Same(Scenes.On, b.transform.GetChild(1).GetComponent<Image>().sprite));
        SoundButtonScr sound = Find<SoundButtonScr>(b => b.isSound);
        // Each sound click flips MyConst.isSound and saves it under "sound" as 0 or 1.
        sound.click();
        Assert.False(MyConst.isSound);
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        sound.click();
        Assert.True(MyConst.isSound);
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));

        // For the menu, level scene 2 and the music level in scene 50, the music toggle must stop
        // and save 0, then restart with that scene's own clip; in levels the toggle is reached
        // through clkPause.
        foreach (var (scene, music) in new[] { (1, Scenes.MenuMusic), (2, Scenes.GameMusic), (50, Scenes.Level49Music) })
        {
            Host.Load(scene);
            if (scene == 1) menuScr.instance.clkOptions();
            else gameUIscr.instance.clkPause();
            SoundButtonScr toggle = Find<SoundButtonScr>(b => !b.isSound);
            AudioSource player = MusicScr.instance.GetComponent<AudioSource>();
            toggle.click();
            Assert.False(MyConst.isMusic || player.isPlaying);
            Assert.Equal(0, PlayerPrefs.GetInt("music"));
            toggle.click();
            Assert.True(MyConst.isMusic && player.isPlaying);
            Assert.Same(music, player.clip);
        }
        // After the music level's own tune, the next level plays the game music again.
        Host.Load(2);
        Assert.Same(Scenes.GameMusic, MusicScr.instance.GetComponent<AudioSource>().clip);
    }

    [Fact]
    public void LanguageStepsRewritesTextsAndIsSaved()
    {
        Host.Fresh();
        Host.Load(1);
        // Each clkChangeLang steps the language, rewrites the caption and saves the new value
        // under "lang".
        Assert.Equal("Play", Title());
        menuScr.instance.clkChangeLang();
        Assert.Equal("Играть", Title());
        Assert.Equal("Russian", PlayerPrefs.GetString("lang"));
        menuScr.instance.clkChangeLang();
        Assert.Equal("English", PlayerPrefs.GetString("lang"));
    }

    [Fact]
    public void EraseResetsAndOpenUnlocksThenTheGameRestarts()
    {
        Host.Fresh();
        PlayerPrefs.SetInt("lastLevel", 5);
        PlayerPrefs.SetInt("1", 1);
        PlayerPrefs.SetInt("h1", 1);
        PlayerPrefs.SetInt("heroes", 9);
        PlayerPrefs.SetInt("playedlastLevel", 11);
        Host.Load(1);
        // Erase goes through scene 0 back to the menu (1, 0, 1), resets lastLevel to 1, h1, heroes
        // and both star counts to 0, and leaves key "1" at 6.
        menuScr.instance.clkErase();
        Engine.Run(0.1f);
        Assert.Equal(new[] { 1, 0, 1 }, Engine.loadedScenes);
        Assert.Equal(1, PlayerPrefs.GetInt("lastLevel"));
        Assert.Equal(6, PlayerPrefs.GetInt("1"));
        Assert.Equal(0, PlayerPrefs.GetInt("h1"));
        Assert.Equal(0, PlayerPrefs.GetInt("heroes"));
        Assert.Equal(0, MyConst.starCount + MyConst.hardStarCount);
        // After erasing, start opens scene 2.
        menuScr.instance.clkStart();
        Engine.Frame();
        Assert.Equal(2, Host.Scene);
        Host.Load(1);

        // Open stays on the menu and sets lastLevel and w2lastLevel to 48 and both star counts to
        // 40.
        menuScr.instance.clkOpen();
        Engine.Run(0.1f);
        Assert.Equal(1, Host.Scene);
        Assert.Equal(48, PlayerPrefs.GetInt("lastLevel"));
        Assert.Equal(48, PlayerPrefs.GetInt("w2lastLevel"));
        Assert.Equal(40, MyConst.starCount);
        Assert.Equal(40, MyConst.hardStarCount);
    }

    [Fact]
    public void RatingOpensTheStoreAndTheInGameAskComesOnceUntilAnswered()
    {
        Host.Fresh();
        Host.Load(1);
        menuScr.instance.clkRateMe();
        Assert.StartsWith("market://", Application.openedURL);
        Assert.Equal(1, PlayerPrefs.GetInt("rateMe"));

        PlayerPrefs.SetInt("rateMe", 0);
        // With rateMe cleared, a level load at levelsForAsk 6 shows no ask, but at 7 it does and
        // resets the counter to 0.
        MyConst.levelsForAsk = 6;
        Host.Load(2);
        Assert.False(gameUIscr.instance.rateMeAsk.activeSelf);
        MyConst.levelsForAsk = 7;
        Host.Load(2);
        Assert.True(gameUIscr.instance.rateMeAsk.activeSelf);
        Assert.Equal(0, MyConst.levelsForAsk);
        // Declining destroys the ask object, and a later load at 8 keeps the new level's ask
        // hidden.
        gameUIscr.instance.rateMeAsk.GetComponent<RateMeTryScr>().clickNot();
        Engine.Frame();
        Assert.True(gameUIscr.instance.rateMeAsk == null);
        MyConst.levelsForAsk = 8;
        Host.Load(3);
        Assert.False(gameUIscr.instance.rateMeAsk.activeSelf);
    }

    [Fact]
    public void BuyingUnlimitedNeedsThePaymentThenUnlocksAndIsRestored()
    {
        Host.Fresh();
        Host.Load(1);
        // Without a payment from Billing.Store the purchase changes nothing.
        menuScr.instance.clkByeUnlim();
        Assert.False(MyConst.isUnlim);
        Assert.Equal(0, PlayerPrefs.GetInt("unlim"));
        Assert.True(menuScr.instance.bUnlim.activeSelf);

        // Once paid, the purchase saves "unlim", hides bUnlim and shows bonusClicker; clearing
        // MyConst.isUnlim and reloading must restore it from the saved key.
        Billing.Store.paid = true;
        menuScr.instance.clkByeUnlim();
        Assert.Equal(1, PlayerPrefs.GetInt("unlim"));
        Assert.False(menuScr.instance.bUnlim.activeSelf);
        Assert.True(menuScr.instance.bonusClicker.activeSelf);
        MyConst.isUnlim = false;
        Host.Load(1);
        Assert.True(MyConst.isUnlim);
    }

    [Fact]
    public void AdsShowARewardedVideoAndBetweenLevelsOnlyWithPointsAndTime()
    {
        Host.Fresh();
        Host.Load(1);
        // The menu's ad call shows a "rewardedVideo".
        menuScr.instance.showAds();
        Assert.Equal(new[] { "rewardedVideo" }, Advertisement.shown);

        // Points alone are not enough: the level load shows nothing new until adsTimer is set 301
        // s in the past, then a "video" plays and adsPoints is reset to 0.
        MyConst.adsPoints = MyConst.pointForAds;
        Host.Load(2);
        Assert.Single(Advertisement.shown);
        MyConst.adsTimer = Time.time - 301;
        Host.Load(2);
        Assert.Equal("video", Advertisement.shown.Last());
        Assert.Equal(0, MyConst.adsPoints);

        // The same points and timer make scene 51 show a third ad.
        MyConst.adsPoints = MyConst.pointForAds;
        MyConst.adsTimer = Time.time - 301;
        Host.Load(51);
        Assert.Equal(3, Advertisement.shown.Count);
    }

    [Fact]
    public void MenuBackgroundWritesARunReleasesCopiesThatReplayItAndATapKillsOne()
    {
        Host.Fresh();
        Host.Load(1);
        // After 2 s the background's run holds steps and the start place's child 2 material has
        // its "_Cutoff" between 0.5 and 0.7.
        Engine.Run(2);
        Assert.NotEmpty(Host.Steps(MenuBGscr.instance.getHMW()));
        float cutoff = MenuStartPlaceScr.instance.transform.GetChild(2).GetComponent<MeshRenderer>().material.GetFloat("_Cutoff");
        Assert.InRange(cutoff, 0.5f, 0.7f);
        // A copy is released within 4 and must have moved from its spawn point after 1.5 s.
        Assert.True(Host.RunUntil(() => MenuBGscr.instance.countOfCopy == 1, 4));
        MenuHeroScr copy = Object.FindObjectOfType<MenuHeroScr>();
        Vector3 spawn = copy.getXY();
        Engine.Run(1.5f);
        Assert.NotEqual(spawn, copy.getXY());

        // After blockMe, a tap on the copy drops countOfCopy to 0 and the copy is destroyed within
        // 2.5.
        copy.setXY(0, 0);
        copy.blockMe();
        Input.SetMouse(true, Host.ScreenOf(copy.getXY()));
        Engine.Frame();
        Input.SetMouse(false, Input.mousePosition);
        Assert.Equal(0, MenuBGscr.instance.countOfCopy);
        Assert.True(Host.RunUntil(() => copy == null, 2.5f));
    }

    [Fact]
    public void HeroesCounterDancesEveryThirdClickAndTheOtherExtrasPlay()
    {
        Host.Fresh();
        Host.Load(1);
        menuScr.instance.clkShop();
        HeroesCounterScr counter = HeroesCounterScr.instance;
        Animator dancers = counter.unlimGO.GetComponent<Animator>(), shake = counter.GetComponent<Animator>();
        // The second click plays shakeButton and the third dance1.
        counter.click();
        counter.click();
        Assert.Equal("shakeButton", shake.state);
        counter.click();
        Assert.Equal("dance1", dancers.state);
        // Clearing the state shows that an immediate fourth click plays nothing; after 2.3 s a
        // click shakes again.
        shake.state = null;
        counter.click();
        Assert.Null(shake.state);
        Engine.Run(2.3f);
        counter.click();
        Assert.Equal("shakeButton", shake.state);

        StarsBGScr stars = Object.FindObjectOfType<StarsBGScr>();
        // Fourteen clicks on the star background switch it to AnimOfBG2.
        for (int i = 0; i < 14; i++) stars.onClick();
        Assert.Equal("AnimOfBG2", stars.GetComponent<Animator>().state);

        // With "unlim" saved the menu has a DanceScr whose jump sound plays; clkMusicLevel opens
        // scene 50 with the Level49Music clip.
        PlayerPrefs.SetInt("unlim", 1);
        Host.Load(1);
        DanceScr dance = Object.FindObjectOfType<DanceScr>();
        dance.playJumpSound();
        Assert.True(dance.ausJump.isPlaying);
        menuScr.instance.clkMusicLevel();
        Engine.Frame();
        Assert.Equal(50, Host.Scene);
        Assert.Same(Scenes.Level49Music, MusicScr.instance.GetComponent<AudioSource>().clip);
    }
}

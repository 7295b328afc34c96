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
        Assert.True(Host.RunUntil(() => GameScr.instance.isWin));
        Assert.Equal(2, GameScr.instance.countOfCopy);
        Assert.Equal(new[] { 3 }, Host.Steps(GameScr.instance.getHMW(0)));
        Assert.Equal("winScreenShow", gameUIscr.instance.GetComponent<Animator>().state);
        Assert.Equal(2, PlayerPrefs.GetInt("lastLevel", 1));
        Assert.Equal(MyConst.MaxHeroes, PlayerPrefs.GetInt("heroes", MyConst.MaxHeroes));
    }

    [Fact]
    public void PastTheFreeLevelCopiesSpendHeroesThatComeBackOnTheWin()
    {
        Host.Fresh();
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
        Assert.False(Host.RunUntil(() => GameScr.instance.countOfCopy > 0, 6));

        MyConst.isUnlim = true;
        Host.Load(scene);
        gameUIscr.instance.dRight();
        Assert.True(Host.RunUntil(() => GameScr.instance.isWin));
        Assert.Equal(0, PlayerPrefs.GetInt("heroes"));
    }
}

/*
 * Checks the level's decorative and text scripts. Add places each one on its own object, with a
 * RectTransform put first. The scripts are read back after the level loads and after timed runs,
 * and the note is also followed through a show and a fade. The level is built twice, hard then
 * normal, since several colours are expected to depend on MyConst.isHard at load. A second test
 * calls a switch button's methods directly on scene 1.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectsTests
{
    /// <summary>
    /// The RectTransform and the asked components are created with the object, so they already
    /// exist when the script T is added.
    /// </summary>
    static T Add<T>(string name, params System.Type[] components) where T : Component
        => Scenes.Make(name, null, new[] { typeof(RectTransform) }.Concat(components).ToArray()).AddComponent<T>();

    static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    static readonly Sprite[] frames = { new Sprite(), new Sprite() };
    static readonly AudioClip[] tunes = { new AudioClip(), new AudioClip() };

    /// <summary>
    /// Kept so the test can reach the note after the level is built; it is set inactive in the
    /// build, so its script acts only once the test shows it.
    /// </summary>
    static GameObject note;

    static void EffectsLevel()
    {
        Host.Level(g =>
        {
            Scenes.Flat();
            Add<NowLevelText>("levelNumber", typeof(TextMesh));
            Add<starImageScr>("star", typeof(Image));
            Add<TextLayerScr>("label", typeof(SpriteRenderer)).SortLayer = 7;
            Add<CornerScr>("corner", typeof(MeshRenderer)).mat = new Material { color = new Color(0, 0, 0) };
            Add<GoAnimScr>("go", typeof(SpriteRenderer)).sprites = frames;
            Add<switchSoundScr>("tunes", typeof(AudioSource)).sounds = tunes;
            Add<FPSDisplay>("fps");
            note = Add<DisapearScr>("note", typeof(Image)).gameObject;
            Scenes.Make("text", note.transform, typeof(Text));
            note.SetActive(false);
            Add<AdsButtonApear>("adsButton");
            var rotate = Add<RotateOnScreen>("rotating");
            rotate.speed = 1;
            rotate.min = 5;
            rotate.max = 15;
            var move = Add<moveOnScreen>("moving");
            move.speed = 1;
            move.max = 10;
            move.min = -10;
        });
    }

    [Fact]
    public void TextsTakeTheLevelAndModeAndEffectsAnimate()
    {
        Host.Fresh();
        MyConst.isHard = true;
        EffectsLevel();
        // In hard mode the level number is expected in a reddish tint and the star in
        // MyConst.redStar.
        Assert.Equal(new Color(0.8235294f, 0.74509805f, 0.74509805f), Find<NowLevelText>().GetComponent<TextMesh>().color);
        Assert.Equal(MyConst.redStar, Find<starImageScr>().GetComponent<Image>().color);
        MyConst.isHard = false;
        EffectsLevel();
        // Host.Level registers the level as scene 3, which is level 2, so the text is expected to
        // read "2".
        Assert.Equal("2", Find<NowLevelText>().GetComponent<TextMesh>().text);
        Assert.Equal(Color.white, Find<NowLevelText>().GetComponent<TextMesh>().color);
        Assert.Equal(MyConst.yelowStar, Find<starImageScr>().GetComponent<Image>().color);
        Assert.Equal(7, Find<TextLayerScr>().GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal(new Color(0, 0, 0), Find<CornerScr>().GetComponent<MeshRenderer>().material.color);
        Assert.Same(tunes[0], Find<switchSoundScr>().GetComponent<AudioSource>().clip);
        Assert.Contains("fps", GUI.lastLabel);

        // The timed checks below follow a start press on the game UI and runs of 0.2, 0.3 and 1.6
        // seconds.
        gameUIscr.instance.dUp();
        Engine.Run(0.2f);
        Assert.Same(frames[1], Find<GoAnimScr>().GetComponent<SpriteRenderer>().sprite);
        Assert.True(Find<RotateOnScreen>().transform.localEulerAngles.z > 0);
        Engine.Run(0.3f);
        // The angle must stay near the configured min of 5 and max of 15, with one degree of slack
        // either side; the position must stay between min -10 and max 10.
        Assert.InRange(Find<RotateOnScreen>().transform.localEulerAngles.z, 4, 16);
        Assert.InRange(Find<moveOnScreen>().transform.localPosition.x, -10, 10);
        Engine.Run(1.6f);
        Assert.Same(tunes[1], Find<switchSoundScr>().GetComponent<AudioSource>().clip);
        // After about 2.1 seconds of play the ads button is expected to have grown to a scale of
        // 0.8.
        Assert.Equal(0.8f, Find<AdsButtonApear>().transform.localScale.x, 3);

        note.GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
        note.SetActive(true);
        // Showing the note is expected to reset its alpha to zero at once; half a second later it
        // reaches the 0.8 set before.
        Assert.Equal(0, note.GetComponent<Image>().color.a);
        Engine.Run(0.5f);
        Assert.Equal(0.8f, note.GetComponent<Image>().color.a, 3);
        // It fades out from the image's own alpha, never above it.
        Assert.False(Host.RunUntil(() => note.GetComponent<Image>().color.a > 0.81f, 3));
        // Once the fade ends, the note has switched itself off.
        Assert.False(note.activeSelf);
    }

    [Fact]
    public void SwitchButtonsAnimateRecolourAndTurn()
    {
        Host.Fresh();
        Host.Load(1);
        SwitchButtonScr button = Find<SwitchButtonScr>();
        button.isAnim = true;
        MyConst.boardClr = MyConst.myRed;
        button.doSwitch();
        Assert.Equal("AnimOfB", button.GetComponent<Animator>().state);
        // Starting from red, a switch is expected to turn the border blue; the in-animation switch
        // turns both border and text back to red.
        Assert.Equal(MyConst.myBlue, button.bord[0].color);
        button.doSwitchInAnim();
        Assert.Equal(MyConst.myRed, button.bord[0].color);
        Assert.Equal(MyConst.myRed, button.text.color);
        button.doZero();
        // doZero is expected to leave the button turned to 100 degrees.
        Assert.Equal(100, button.transform.localEulerAngles.z);
    }
}

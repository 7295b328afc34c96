/*
 * Checks the scripts that change a level in hard mode. HardLevel puts each such script on the main
 * camera or on an object of its own, presses the start button and runs 2.5 seconds of play. The
 * first test does this once in normal and once in hard mode and expects each change to appear only
 * in the hard pass. The second test covers camera widening when the hero passes an edge, a
 * two-page hint that shows once, and the star button that turns hard mode on.
 */
using UnityEngine;
using Xunit;

public class HardModeTests
{
    static GameObject Make(string name) => Scenes.Make(name);

    static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    static void HardLevel()
    {
        Host.Level(g =>
        {
            Scenes.Flat();
            GameObject cam = Camera.main.gameObject;
            var follow = cam.AddComponent<CameraFollowScr>();
            follow.minMaxX = follow.minMaxY = new Vector2(-100, 100);
            cam.AddComponent<CameraScr>().needWidth = 13;
            cam.AddComponent<CameraOnHeroScr>().newSize = 20;
            cam.AddComponent<RollCameraScr>();
            var notMove = Make("camLimits").AddComponent<CameraNotMoveScr>();
            notMove.vecX = new Vector2(-2, 2);
            notMove.vecY = new Vector2(-1, 1);
            Make("widen").AddComponent<CamNewSize>();
            var buttons = Make("buttons").AddComponent<ChangeButtons>();
            buttons.b1 = Make("b1"); buttons.b2 = Make("b2"); buttons.b3 = Make("b3");
            buttons.bb1 = Make("bb1"); buttons.bb2 = Make("bb2"); buttons.bb3 = Make("bb3");
            // The hard-mode buttons start hidden, so the checks can see ChangeButtons swap the two
            // sets.
            foreach (GameObject b in new[] { buttons.bb1, buttons.bb2, buttons.bb3 }) b.SetActive(false);
            Make("gravity").AddComponent<GravityHardScr>();
            Make("jumps").AddComponent<MiniJumps>();
            Make("spinner").AddComponent<MoveStuffHardScr>().target = Make("wheel").transform;
            Make("moved").AddComponent<MoveThisInHard>().hardPlace = new Vector2(3, 4);
            var place = Make("placed").AddComponent<NewPLaceScr>();
            place.newPlace = new Vector2(5, 6);
            place.newScale = new Vector2(2, 2);
            var switcher = Make("switcher").AddComponent<SwitcherInHardScr>();
            switcher.toDisable = new[] { Make("easyWall") };
            switcher.toEnable = new[] { Make("hardWall") };
            // hardWall starts inactive while easyWall stays active; Switched expects them to trade
            // places only in hard mode.
            switcher.toEnable[0].SetActive(false);
        });
        // The start press and 2.5 seconds of play come before any check, so the scripts act before
        // they are read.
        gameUIscr.instance.dUp();
        Engine.Run(2.5f);
    }

    [Fact]
    public void EveryHardTweakActsInHardModeOnly()
    {
        // Each pass begins with Host.Fresh, so nothing set in the normal pass carries into the
        // hard pass.
        foreach (bool hard in new[] { false, true })
        {
            Host.Fresh();
            MyConst.isHard = hard;
            HardLevel();
            Camera cam = Camera.main;
            // orthographicSize is half the view's height, so size times width over height is half
            // the visible width; it is expected to be 13, the needWidth given to CameraScr, in
            // normal mode and 25 in hard mode.
            Assert.Equal(hard ? 25 : 13, cam.orthographicSize * Screen.width / Screen.height, 3);
            Assert.Equal(hard ? 20 : 13, cam.GetComponent<CameraScr>().needWidth);
            Assert.Equal(hard ? new Vector2(0, -1) : Vector2.zero, cam.GetComponent<CameraFollowScr>().shift);
            Assert.Equal(hard ? -2 : -6, cam.transform.position.x);
            Assert.Equal(hard ? 180 : 0, cam.transform.eulerAngles.z);
            var buttons = Find<ChangeButtons>();
            Assert.Equal(!hard, buttons.b1.activeSelf && buttons.b2.activeSelf && buttons.b3.activeSelf);
            Assert.Equal(hard, buttons.bb1.activeSelf && buttons.bb2.activeSelf && buttons.bb3.activeSelf);
            Assert.Equal(hard ? -1 : 1, HeroScr.instance.getRB().gravityScale);
            Assert.Equal(hard ? 8 : 10.7f, MyConst.jumpPower);
            Assert.Equal(hard, Find<MoveStuffHardScr>().target.eulerAngles.z > 100);
            Assert.Equal(hard ? new Vector3(3, 4, 0) : Vector3.zero, Find<MoveThisInHard>().transform.localPosition);
            Assert.Equal(hard ? new Vector3(2, 2, 1) : new Vector3(1, 1, 1), Find<NewPLaceScr>().transform.localScale);
            Assert.Equal(hard ? new Vector3(5, 6, 0) : Vector3.zero, Find<NewPLaceScr>().transform.position);
            Switched(Find<SwitcherInHardScr>(), hard);
            gameUIscr.instance.clkMenu();
            Engine.Frame();
            // Going back to the menu is expected to restore the normal jump power of 10.7 in both
            // passes.
            Assert.Equal(10.7f, MyConst.jumpPower);
        }
    }

    /// <summary>
    /// Compares the first object of each list with the mode: the one to disable is off and the one
    /// to enable is on only when hard is true.
    /// </summary>
    static void Switched(SwitcherInHardScr switcher, bool hard)
    {
        Assert.Equal(!hard, switcher.toDisable[0].activeSelf);
        Assert.Equal(hard, switcher.toEnable[0].activeSelf);
    }

    [Fact]
    public void CameraWidensPastTheEdgeTheStarButtonFlipsTheModeAndHintsShowOnce()
    {
        Host.Fresh();
        Host.Level(g =>
        {
            Scenes.Flat();
            Make("edge").AddComponent<MoveCamIfSmthScr>();
            var help = Make("help").AddComponent<helpAppearScr>();
            help.gos = new[] { Scenes.Make("page1", help.transform), Scenes.Make("page2", help.transform) };
            help.gos[1].SetActive(false);
        });
        float size = Camera.main.orthographicSize;
        Engine.Run(0.5f);
        // Before the hero moves, the camera keeps the size it had at load.
        Assert.Equal(size, Camera.main.orthographicSize);
        HeroScr.instance.setX(14);
        Engine.Run(1);
        // Once the hero is set at x 14, half the visible width is expected to become 19.5 within a
        // second.
        Assert.Equal(19.5f, Camera.main.orthographicSize * Screen.width / Screen.height, 3);

        helpAppearScr hint = Find<helpAppearScr>();
        hint.click();
        // The first click moves from page one to page two; the second hides the whole hint and
        // records help 2 in MyConst.helps.
        Assert.True(!hint.gos[0].activeSelf && hint.gos[1].activeSelf);
        hint.click();
        Assert.False(hint.gameObject.activeSelf);
        Assert.Contains(2, MyConst.helps);
        gameUIscr.instance.clkRestart();
        Engine.Frame();
        // With help 2 recorded, the restarted level is expected to have no hint.
        Assert.Null(Find<helpAppearScr>());

        // With the record cleared, the hint is still expected to be gone after the star button.
        MyConst.helps.Clear();
        gameUIscr.instance.dStarButton();
        Engine.Frame();
        Assert.True(MyConst.isHard);
        // loadedScenes lists every load since the reset: the level, its restart and the reload
        // from the star button, all scene 3.
        Assert.Equal(new[] { 3, 3, 3 }, Engine.loadedScenes);
        Assert.Null(Find<helpAppearScr>());
    }
}

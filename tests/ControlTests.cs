/*
 * Exercises the hero's control modes on a test level and checks that each move is recorded and
 * replayed by the copies. Mouse taps a world point through Host.ScreenOf and runs one frame.
 * FirstSpeed reads the first recorded step of the hero's move writer, and CopyReplays waits for
 * the first copy to take that velocity. A second test drives a body and a rotating world through
 * their button methods.
 */
using UnityEngine;
using Xunit;

public class ControlTests
{
    static void Mouse(bool down, float x, float y)
    {
        // Host.ScreenOf turns the world point into screen pixels for the current main camera, so
        // the tap lands on that spot; the frame then lets the scripts read the new mouse state.
        Input.SetMouse(down, Host.ScreenOf(new Vector3(x, y, 0)));
        Engine.Frame();
    }

    static Vector2 FirstSpeed()
    {
        Vector2 speed = Vector2.zero;
        float time = 0;
        // The writer must report a step at index 0 or the test fails here; only the speed is
        // returned and the time is dropped.
        Assert.True(GameScr.instance.getHMW(0).getStep1(0, ref speed, ref time));
        return speed;
    }

    /// <summary>Waits for the first copy and checks that it takes the recorded velocity.</summary>
    static void CopyReplays(Vector2 recorded)
    {
        Assert.True(Host.RunUntil(() => GameScr.instance.countOfCopy == 1, 3));
        HeroCopyScr copy = Object.FindObjectOfType<HeroCopyScr>();
        // Velocity is compared exactly, so the copy must take the very vector that was recorded,
        // within one second of play.
        Assert.True(Host.RunUntil(() => copy.GetComponent<Rigidbody2D>().velocity == recorded, 1));
    }

    static void Level<T>() where T : Component
    {
        Host.Level(g => { Scenes.Flat(); Scenes.Add<T>("control"); });
    }

    [Fact]
    public void TiltDragAndFlingMoveTheHeroAndCopiesReplayTheVelocities()
    {
        Host.Fresh();
        Level<AcseleratorModeScr>();
        // The tilt mode is expected to have switched gravity off for the hero before any input.
        Assert.Equal(0, HeroScr.instance.getRB().gravityScale);
        Input.acceleration = new Vector3(0.2f, 0, 0);
        gameUIscr.instance.dUp();
        Engine.Run(0.5f);
        float heroX = HeroScr.instance.getX();
        Assert.True(heroX > -5.5f);
        // A sideways tilt of 0.2 is expected to be recorded as a speed of exactly 3 to the right.
        Assert.Equal(new Vector2(3, 0), FirstSpeed());
        // Half a second after it comes out, the copy stands where the hero stood half a second in.
        Assert.True(Host.RunUntil(() => GameScr.instance.countOfCopy == 1, 3));
        Engine.Run(0.5f);
        Assert.Equal(heroX, Object.FindObjectOfType<HeroCopyScr>().getX(), 0.05);
        Input.acceleration = Vector3.zero;

        Level<TouchModeScr>();
        Mouse(true, 0, 0);
        Engine.Run(0.2f);
        Mouse(false, 0, 0);
        Assert.True(HeroScr.instance.getX() > -5.5f);
        // A hold of 0.2 seconds at the centre is expected to record a speed of 13, compared to
        // three decimal places.
        Assert.Equal(13, FirstSpeed().x, 3);
        CopyReplays(FirstSpeed());

        Engine.AddScene(3, () => Scenes.Level(g =>
        {
            Scenes.Flat();
            Scenes.Make("fling").AddComponent<PushScr>().arrow = Scenes.Make("arrow", null, typeof(SpriteRenderer));
        }));
        Host.Load(3);
        Mouse(true, -6, 0);
        Mouse(true, -5.7f, 0);
        Mouse(false, -5.7f, 0);
        // A drag of only 0.3 units, from -6 to -5.7, is expected to leave the hero still.
        Assert.Equal(Vector2.zero, HeroScr.instance.getRB().velocity);
        Mouse(true, -6, 0);
        Mouse(true, -3, 0);
        Assert.Equal(new Vector2(1, 0.5f), Object.FindObjectOfType<PushScr>().arrow.GetComponent<SpriteRenderer>().size);
        Mouse(false, -3, 0);
        // The longer drag of 3 units, from -6 to -3, is expected to give a speed of 9.1, and the
        // same value is recorded as the first step.
        Assert.Equal(9.1f, HeroScr.instance.getRB().velocity.x, 3);
        Assert.Equal(9.1f, FirstSpeed().x, 3);
        CopyReplays(FirstSpeed());
    }

    [Fact]
    public void ButtonsMoveABodyAndTurnTheWorld()
    {
        Host.Fresh();
        Host.Level(g =>
        {
            Scenes.Flat();
            Scenes.Make("box", null, typeof(Rigidbody2D)).AddComponent<MoveRBScr>().child = Scenes.Make("lid").transform;
            Scenes.Make("world").AddComponent<RotateWorldScr>();
        });
        MoveRBScr box = Object.FindObjectOfType<MoveRBScr>();
        // MoveRBScr is expected to have made the lid a child of the box by the end of the first
        // frame.
        Assert.Same(box.transform, box.child.parent);
        box.dRight();
        Assert.Equal(1, Time.timeScale);
        Engine.Run(0.5f);
        Assert.Equal(9, box.GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(box.child.position.x > 4);
        box.uRight();
        box.dUp();
        Assert.Equal(new Vector2(0, 15), box.GetComponent<Rigidbody2D>().velocity);

        RotateWorldScr world = Object.FindObjectOfType<RotateWorldScr>();
        world.downL();
        Engine.Run(0.2f);
        world.upL();
        float turned = world.transform.eulerAngles.z;
        Assert.InRange(turned, 4.5f, 6.5f);
        Engine.Run(0.2f);
        // After the left button is released, the angle stays the same over another 0.2 seconds.
        Assert.Equal(turned, world.transform.eulerAngles.z);
    }
}

/*
 * Builds small levels out of hand-made objects and checks how each mechanic script reacts when the
 * hero, the mouse or the accelerometer reaches it. Setup helpers place a named GameObject, attach
 * components and return the added script so its fields can be set inline. The Level wrapper puts
 * the flat scene first and the extras after it, then calls gameUIscr.instance.dUp. Each test then
 * advances time with Engine.Run, Engine.Frame or Host.RunUntil and asserts on positions, scales,
 * active flags, layers and velocities. Platforms and pressables share a child layout that the
 * asserts read by index.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MechanicsTests
{
    /// <summary>
    /// Places the new object at (x, y) with no parent; Scenes.Make receives the extra component
    /// types.
    /// </summary>
    static GameObject Thing(string name, float x, float y, params System.Type[] components)
        => Scenes.At(Scenes.Make(name, null, components), x, y);

    /// <summary>
    /// Returns the added component so callers can set its fields in one expression, as with
    /// door.delta below.
    /// </summary>
    static T With<T>(GameObject go) where T : Component => go.AddComponent<T>();

    /// <summary>A level whose extras come after a start place and a gate; its time is started.</summary>
    static void Level(System.Action extras)
    {
        Host.Level(g => { Scenes.Flat(); extras(); });
        // Runs after extras, so every object the caller adds already exists when
        // gameUIscr.instance.dUp is called.
        gameUIscr.instance.dUp();
    }

    /// <summary>
    /// Returns whichever instance Unity finds first; where two of a type exist, as with the
    /// platforms, FindObjectsOfType with an index is used instead.
    /// </summary>
    static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    static void Touch(GameObject go)
    {
        // Only x and y are copied, and the 0.05 s run lets contacts and triggers with the object
        // register before the caller asserts.
        HeroScr.instance.setXY(go.transform.position.x, go.transform.position.y);
        Engine.Run(0.05f);
    }

    static PlatformScr Platform(float x)
    {
        // Child 0 "on" starts active and child 1 "off" inactive, so a new platform reads as not
        // up; Up is true only once both flags have swapped.
        GameObject go = Thing("platform", x, 5);
        Scenes.Make("on", go.transform);
        Scenes.Make("off", go.transform).SetActive(false);
        return With<PlatformScr>(go);
    }

    static bool Up(PlatformScr p) => !p.transform.GetChild(0).gameObject.activeSelf && p.transform.GetChild(1).gameObject.activeSelf;

    static GameObject Pressable(string name, float x, params System.Type[] components)
    {
        // The requested components come first, then a BoxCollider2D and an AudioSource; "base"
        // becomes child 0 and "cap" child 1, which is the child whose local y is checked after a
        // press.
        GameObject go = Thing(name, x, 0, components.Concat(new[] { typeof(BoxCollider2D), typeof(AudioSource) }).ToArray());
        Scenes.Make("base", go.transform);
        Scenes.Make("cap", go.transform);
        return go;
    }

    [Fact]
    public void PlatesAndButtonsDriveDoorsAndPlatforms()
    {
        Host.Fresh();
        Level(() =>
        {
            var door = With<DoorScr>(Thing("door", 0, 3));
            // The door starts at y 3; with delta 2 the asserts expect it at 3 + 2 = 5 while
            // pressed and back at 3 once released.
            door.delta = 2;
            GameButtonScr pad = With<GameButtonScr>(Pressable("plate", 0));
            pad.dson = new DoSmthOnScr[] { door, Platform(0) };
            pad.layerMask = 1; // layer 0, the heroes'
            // The start height 4.1 and y scale 1.47 are what the asserts expect to come back after
            // the button is let go.
            GameObject level49 = Thing("door49", 10, 4.1f);
            level49.transform.localScale = new Vector3(1, 1.47f, 1);
            With<ButtonLevel49>(Pressable("button49", 10)).dson = new DoSmthOnScr[] { With<DoorOnLevel49>(level49) };
            With<W2HardLvl3>(Pressable("switch", 20)).dson = new DoSmthOnScr[] { Platform(20) };
        });
        DoorScr door = Find<DoorScr>();
        // Index 0 is taken as the plate's platform and index 1 as the switch's.
        PlatformScr plate = Object.FindObjectsOfType<PlatformScr>()[0], lever = Object.FindObjectsOfType<PlatformScr>()[1];
        Touch(Find<GameButtonScr>().gameObject);
        // Standing on the plate sinks the cap to local y -0.1, compared to three decimals.
        Assert.Equal(-0.1f, Find<GameButtonScr>().transform.GetChild(1).localPosition.y, 3);
        Assert.True(Up(plate));
        Assert.True(Host.RunUntil(() => door.transform.position.y == 5, 1));
        // Moving the hero to x -3, off the plate at x 0, must release it and send the door back.
        HeroScr.instance.setX(-3);
        Engine.Run(0.05f);
        Assert.False(Up(plate));
        Assert.True(Host.RunUntil(() => door.transform.position.y == 3, 1));

        Transform door49 = Find<DoorOnLevel49>().transform;
        // A press at (10, 2.5) is above the button at (10, 0); after 0.2 s the door must not have
        // moved.
        Input.SetMouse(true, Host.ScreenOf(new Vector3(10, 2.5f, 0)));
        Engine.Run(0.2f);
        Assert.Equal(4.1f, door49.position.y, 3);
        // The release and the extra frame make the next press a new one rather than a held one.
        Input.SetMouse(false, Input.mousePosition);
        Engine.Frame();
        Input.SetMouse(true, Host.ScreenOf(new Vector3(10, 0.5f, 0)));
        // While held, the door reaches 5.6 with its y scale at 0; after release both return to 4.1
        // and 1.47.
        Assert.True(Host.RunUntil(() => door49.position.y == 5.6f, 1));
        Assert.Equal(0, door49.localScale.y);
        Input.SetMouse(false, Input.mousePosition);
        Assert.True(Host.RunUntil(() => door49.position.y == 4.1f, 1));
        Assert.Equal(1.47f, door49.localScale.y, 3);

        // The switch's platform must stay down during the pressed frame and show up only after the
        // release frame.
        Input.SetMouse(true, Host.ScreenOf(new Vector3(20, 0, 0)));
        Engine.Frame();
        Assert.False(Up(lever));
        Input.SetMouse(false, Input.mousePosition);
        Engine.Frame();
        Assert.True(Up(lever));
    }

    [Fact]
    public void JumpersTeleportsGemsAndMovingThings()
    {
        Host.Fresh();
        Level(() =>
        {
            // Touching the jumper must set the hero's vertical speed to exactly speedY, 12.
            With<JumperScr>(Thing("jumper", 0, -20, typeof(BoxCollider2D), typeof(AudioSource))).speedY = 12;
            With<TeleportScr>(Thing("teleport", 0, -30, typeof(BoxCollider2D))).newPlace = new Vector3(50, 50, 0);
            var t2 = With<Teleport2Scr>(Thing("teleport2", 0, -40, typeof(BoxCollider2D)));
            t2.newPlace = new Vector3(60, 60, 0);
            // With both flags set, the hero at x 0 lands on (0, 60, 0): y comes from newPlace but
            // x stays 0 instead of 60.
            t2.fX = t2.fZ = true;
            GameObject gem = Thing("gem", 0, -50, typeof(BoxCollider2D), typeof(AudioSource));
            Scenes.Make("glow", gem.transform);
            // The glass sits on the gem's spot; after the touch the hero's collider must not be
            // touching it, the hero's UnitScr state must be 1 and its "shine" child active.
            With<GemScr>(gem).blocks = new Collider2D[] { Thing("glass", 0, -50, typeof(BoxCollider2D)).GetComponent<Collider2D>() };
            GameObject unit = Thing("unit", 0, 30, typeof(BoxCollider2D), typeof(UnitScr));
            Scenes.Make("shine", unit.transform).SetActive(false);
            // With no blocks, the unit's inactive "shine" child is expected to be active by the
            // time of the gem checks.
            With<GemFromStartScr>(unit).blocks = new Collider2D[0];
            var mover = With<MoveTransformScr>(Thing("mover", 0, 20));
            mover.speed = new Vector2(0.1f, 0);
            // Stepping 0.1 along x must keep the mover inside minMaxX, -1 to 1, after 2 s.
            mover.minMaxX = new Vector2(-1, 1);
            var grower = With<MovePosAndScale>(Thing("grower", 0, 21));
            grower.spdPos = new Vector3(0.01f, 0, 0);
            grower.spdScale = new Vector3(0.01f, 0.01f, 0);
            var spin = With<spinStuff>(Thing("spin", 0, 22));
            // After 2 s the angle is expected between 0 and 31, just above max 30.
            spin.max = 30;
            spin.speed = 1;
            With<moveLocalScale>(Thing("pulse", 0, 23)).speed = 0.01f;
        });
        Touch(Find<JumperScr>().gameObject);
        Assert.Equal(12, HeroScr.instance.getRB().velocity.y);
        // Clearing the jumper's push keeps it from carrying the hero while the teleports are
        // checked.
        HeroScr.instance.getRB().velocity = Vector2.zero;
        Touch(Find<TeleportScr>().gameObject);
        Assert.Equal(new Vector3(50, 50, 0), HeroScr.instance.getXY());
        Touch(Find<Teleport2Scr>().gameObject);
        Assert.Equal(new Vector3(0, 60, 0), HeroScr.instance.getXY());
        Touch(Find<GemScr>().gameObject);
        Assert.Equal(1, HeroScr.instance.GetComponent<UnitScr>().state);
        Assert.True(HeroScr.instance.transform.Find("shine").gameObject.activeSelf);
        // Single also requires exactly one collider named "glass".
        Assert.False(HeroScr.instance.GetComponent<Collider2D>().IsTouching(GameObject.FindObjectsOfType<Collider2D>().Single(c => c.name == "glass")));
        Assert.True(Find<GemFromStartScr>().transform.Find("shine").gameObject.activeSelf);

        Engine.Run(2);
        Transform mover = Find<MoveTransformScr>().transform;
        Assert.InRange(mover.position.x, -1, 1);
        Assert.True(Find<MovePosAndScale>().transform.localScale.x > 1.5f);
        Assert.InRange(Find<spinStuff>().transform.eulerAngles.z, 0, 31);
        Assert.InRange(Find<moveLocalScale>().transform.localScale.x, 0.85f, 1.05f);
    }

    [Fact]
    public void DraggedTouchedTimedShakenAndFollowingThings()
    {
        Host.Fresh();
        GameObject spark = Engine.Prefab("spark", typeof(Rigidbody2D), typeof(ParticleSystem));
        spark.AddComponent<KillByTime>();
        Level(() =>
        {
            Scenes.Make("dragger").AddComponent<MoveWhatTouchScr>();
            Thing("box", 3, 3, typeof(BoxCollider2D), typeof(ttStuffScr), typeof(Rigidbody2D));
            With<DestroyOnTouch>(Thing("bubble", -3, 3, typeof(BoxCollider2D)));
            With<DestriyOnPlaceScr>(Thing("leaf", -3, -3, typeof(Rigidbody2D))).GetComponent<Rigidbody2D>().velocity = new Vector2(-5, 0);
            var launcher = With<LauncherFerv>(Thing("launcher", 0, -4));
            launcher.ferv = spark;
            // Equal bounds make the launcher fire at a fixed 0.5 interval.
            launcher.timeMin = launcher.timeMax = 0.5f;
            With<ShakeForDestroy>(Thing("shaker", 0, 0, typeof(AudioSource))).states = new[] { Scenes.Make("whole"), Scenes.Make("broken") };
            With<LaserDoorScr>(Thing("laser", 0, 0));
            var follower = With<FollowThePlayerScr>(Thing("follower", 0, 4, typeof(SpriteRenderer)));
            follower.toX = true;
            follower.srs = new[] { follower.GetComponent<SpriteRenderer>() };
            follower.target = Find<HeroScr>().transform;
        });
        ttStuffScr box = Find<ttStuffScr>();
        // Grabbing at (3.2, 3.2) and moving to (4.2, 2.2) shifts the pointer by (1, -1), so the
        // box at (3, 3) ends on (4, 2); goTravel then puts it back at its start.
        Input.SetMouse(true, Host.ScreenOf(new Vector3(3.2f, 3.2f, 0)));
        Engine.Frame();
        Input.SetMouse(true, Host.ScreenOf(new Vector3(4.2f, 2.2f, 0)));
        Engine.Frame();
        Input.SetMouse(false, Input.mousePosition);
        Engine.Frame();
        Assert.Equal(new Vector3(4, 2, 0), box.transform.position);
        box.goTravel();
        Assert.Equal(new Vector3(3, 3, 0), box.transform.position);

        DestroyOnTouch bubble = Find<DestroyOnTouch>();
        // The bubble goes on a frame where the mouse button is up over it, without a press first.
        Input.SetMouse(false, Host.ScreenOf(new Vector3(-3, 3, 0)));
        Engine.Frame();
        // Unity's overloaded == reports destroyed objects as null.
        Assert.True(bubble == null);
        // The leaf, pushed left at 5, must be gone within 1.
        Assert.True(Host.RunUntil(() => Find<DestriyOnPlaceScr>() == null, 1));

        Assert.True(Host.RunUntil(() => Find<KillByTime>() != null, 1));
        KillByTime first = Find<KillByTime>();
        Engine.Frame();
        // One frame after spawning, a spark's speed must lie between 10 and 40.
        Assert.InRange(first.GetComponent<Rigidbody2D>().velocity.magnitude, 10, 40);
        Assert.True(Host.RunUntil(() => first == null, 5.2f));
        // The launcher must have kept firing while the first spark lived, leaving at least eight
        // alive when it dies.
        Assert.True(Object.FindObjectsOfType<KillByTime>().Length >= 8);

        ShakeForDestroy shaker = Find<ShakeForDestroy>();
        // Five left-right swings of the acceleration, one frame per side, must switch the shaker
        // from states[0] to states[1].
        for (int i = 0; i < 5; i++)
        {
            Input.acceleration = new Vector3(-1, 0, 0);
            Engine.Frame();
            Input.acceleration = new Vector3(1, 0, 0);
            Engine.Frame();
        }
        Assert.False(shaker.states[0].activeSelf);
        Assert.True(shaker.states[1].activeSelf);
        // The laser door's object is expected on layer 4.
        Assert.Equal(4, Find<LaserDoorScr>().gameObject.layer);

        FollowThePlayerScr follower = Find<FollowThePlayerScr>();
        // With toX set only x follows: hero x 2 gives (2, 4, 0), the follower keeping its own y of
        // 4.
        HeroScr.instance.setX(2);
        Engine.Frame();
        Assert.Equal(new Vector3(2, 4, 0), follower.transform.position);
        // Once the hero is destroyed, the follower's sprite must fade to alpha 0 within a second.
        Object.Destroy(HeroScr.instance.gameObject);
        Engine.Run(1);
        Assert.Equal(0, follower.srs[0].color.a);
    }
}

/*
 * Checks props that act on the player or on bodies: the laser with its receivers and stop button,
 * a laser that respawns the player, the gun, impulse and dropping platform, the draggable platform
 * and the wrecking ball's line. Each test builds objects around the Stage player with Thing, runs
 * frames so they start, then sends trigger, collision or mouse messages and checks positions,
 * materials and counters.
 */
using UnityEngine;
using UnityEngine.Events;
using Xunit;

public class PropsTests : Play
{
    readonly GameObject player = Stage();

    /// <summary>
    /// Makes a box receiver of the given width at y -2 that starts black; each call of its function
    /// adds one to hits[0], so the test can read the count afterwards.
    /// </summary>
    static ActivatedByRay Receiver(string name, float x, float width, Material black, Material red, int[] hits)
    {
        GameObject g = Thing(name, x, -2);
        g.GetComponent<BoxCollider>().size = new Vector3(width, 1, 1);
        g.AddComponent<MeshRenderer>().material = black;
        ActivatedByRay r = g.AddComponent<ActivatedByRay>();
        (r.blackMaterial, r.redMaterial, r.function) = (black, red, new UnityEvent());
        r.function.AddListener(() => hits[0]++);
        return r;
    }

    static laserTag Laser(params Vector3[] targets)
    {
        GameObject g = Thing("laser");
        Object.Destroy(g.GetComponent<BoxCollider>());
        g.AddComponent<LineRenderer>();
        laserTag laser = g.AddComponent<laserTag>();
        laser.origin = new GameObject("origin").transform;
        laser.origin.position = new Vector3(0, 5);
        // Each target becomes a tip transform at the given point, which the laser sweeps in order.
        laser.targets = System.Array.ConvertAll(targets, t => { var p = new GameObject("tip").transform; p.position = t; return p; });
        return laser;
    }

    [Fact]
    public void LaserTipSweepsItsTargetsActivatingAndUndoingReceiversAndAButtonFreezesIt()
    {
        // The player is moved to x 20, away from the beam.
        player.transform.position = new Vector3(20, 0);
        Material black = new Material { name = "black" }, red = new Material { name = "red" };
        int[] first = { 0 }, second = { 0 };
        // near spans x -0.5 to 0.5 and far spans 0.5 to 2.5, both at y -2, with the floor at y -5
        // below them.
        ActivatedByRay near = Receiver("near", 0, 1, black, red, first), far = Receiver("far", 1.5f, 2, black, red, second);
        Thing("floor", 2, -5).GetComponent<BoxCollider>().size = new Vector3(10, 0.2f, 1);
        laserTag laser = Laser(new Vector3(0, -5), new Vector3(4, -5));
        LineRenderer line = laser.GetComponent<LineRenderer>();
        Frames(5);
        // After 5 frames the beam stops at y -1.5, the top of near's box, and near has fired once.
        Assert.Equal((1, 0, -1.5f), (first[0], second[0], line.GetPosition(1).y));

        Frames(45);
        // By 50 frames each receiver has fired once, with near showing red and far black; 50
        // frames later far shows red.
        Assert.Equal((1, 1, "red", "black"), (first[0], second[0], near.GetComponent<Renderer>().material.name, far.GetComponent<Renderer>().material.name));
        Frames(50);
        Assert.Equal(("red", 1), (far.GetComponent<Renderer>().material.name, laser.targetIndex));
        // At targetIndex 1 the beam ends at y -4.9, the top of the 0.2-high floor, past the
        // receivers.
        Assert.Equal(-4.9f, line.GetPosition(1).y, 4);
        Frames(2);
        // Two frames later the sweep starts over at index 0.
        Assert.Equal(0, laser.targetIndex);

        GameObject knob = Thing("knob", 9, 0);
        StopLaserButton stop = Thing("stop").AddComponent<StopLaserButton>();
        (stop.laser, stop.button, stop.offset, stop.returnWhenNotOn) = (laser.gameObject, knob, new Vector3(0, -0.2f), true);
        Frames(1);
        // While pressed, the beam end stays where it was and the knob sinks by offset; after the
        // exit the beam moves again and the knob returns, as returnWhenNotOn is set.
        Touch(stop.gameObject, player);
        Vector3 frozen = line.GetPosition(1);
        Frames(30);
        Assert.Equal((frozen, new Vector3(9, -0.2f)), (line.GetPosition(1), knob.transform.position));
        Touch(stop.gameObject, player, "OnTriggerExit");
        Frames(30);
        Assert.NotEqual(frozen, line.GetPosition(1));
        Assert.Equal(new Vector3(9, 0), knob.transform.position);
    }

    [Fact]
    public void LaserInALevelRespawnsThePlayer()
    {
        player.transform.position = new Vector3(5, 0);
        new GameObject("switcher").AddComponent<InSceneLevelSwitcher>();
        Laser(new Vector3(0, -5));
        Frames(1);
        // With an InSceneLevelSwitcher present, moving the player into the beam at (0,-3) sends it
        // back to (5,0), where it stood at the first frame.
        player.transform.position = new Vector3(0, -3);
        Frames(1);
        Assert.Equal(new Vector3(5, 0), player.transform.position);
    }

    [Fact]
    public void GunImpulseAndDroppingPlatformsMoveBodies()
    {
        GameObject bullet = Engine.Prefab("Bullet", () =>
        {
            var b = new GameObject("bullet");
            b.AddComponent<BulletBehaviour>();
            // The half scale lets the shot's mirrored scale be checked.
            b.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            return b;
        });
        GameObject turret = Thing("turret");
        // turret is mirrored in x and the gun sits two levels below it, so the shot is expected at
        // scale x -0.5 moving at x velocity -20.
        turret.transform.localScale = new Vector3(-1, 1, 1);
        Gun gun = Thing("gun", 0, 0, Thing("mount", 0, 0, turret.transform).transform).AddComponent<Gun>();
        (gun.bullet, gun.InstPos) = (bullet, Thing("muzzle", 1, 0, gun.transform).transform);
        Rigidbody rock = Thing("rock", 2, 1).AddComponent<Rigidbody>();
        GameObject impulse = Thing("impulse");
        impulse.AddComponent<Impulse>();
        GameObject ledge = Thing("ledge", 0, 4);
        // ledge starts on layer 8 and kinematic; a rock hitting it changes nothing, but the player
        // makes it drop: layer 0, not kinematic, falling, with DropablePlatforms removed.
        ledge.layer = 8;
        ledge.AddComponent<FixedJoint>();
        ledge.AddComponent<Rigidbody>().isKinematic = true;
        ledge.AddComponent<DropablePlatforms>();
        Frames(1);

        Touch(gun.gameObject, player);
        // The crate touching the gun is destroyed, while the player's touch gives exactly one
        // bullet.
        Touch(gun.gameObject, Thing("crate"));
        Touch(impulse, rock.gameObject);
        ledge.SendMessage("OnCollisionEnter", new Collision(rock.GetComponent<Collider>()));
        Frames(1);
        Assert.Equal((8, true), (ledge.layer, ledge.GetComponent<Rigidbody>().isKinematic));
        ledge.SendMessage("OnCollisionEnter", new Collision(player.GetComponent<Collider>()));
        Frames(3);

        Assert.Null(GameObject.Find("crate"));
        GameObject shot = GameObject.Find("bullet");
        Assert.Equal((-0.5f, 1, -20f), (shot.transform.localScale.x, Object.FindObjectsOfType<BulletBehaviour>().Length, shot.GetComponent<Rigidbody>().velocity.x));
        // The impulse throws rock with x velocity above 1000 and z velocity below -1000.
        Assert.True(rock.velocity.x > 1000 && rock.velocity.z < -1000);
        Assert.Equal((0, false), (ledge.layer, ledge.GetComponent<Rigidbody>().isKinematic));
        Assert.True(ledge.transform.position.y < 4);
        Assert.Null(ledge.GetComponent<DropablePlatforms>());
    }

    [Fact]
    public void PlaceablePlatformFollowsTheDragCountsMovesAndRefundsADropOnThePlayer()
    {
        GameObject camera = new GameObject("camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        GameObject block = Thing("block");
        block.AddComponent<MeshRenderer>().material = new Material { name = "wood" };
        // One move is allowed, physics is on, and the held material is used while dragging.
        PlaceblePlatform platform = block.AddComponent<PlaceblePlatform>();
        (platform.HasMoveCounter, platform.MovesLeft, platform.applyPhysics, platform.materialWhenBeingHeld) = (true, 1, true, new Material { name = "held" });
        Frames(1);
        TextMesh counter = block.GetComponentInChildren<TextMesh>();
        Rigidbody body = block.GetComponent<Rigidbody>();
        Vector3 placed = block.transform.position;

        block.SendMessage("OnMouseDown");
        Input.mousePosition = new Vector3(3, 2);
        Frames(2);
        // While held the block follows the mouse to (3,2), spends its move, turns into a trigger
        // without gravity and shows held.
        Assert.Equal((new Vector3(3, 2), "0", "held", true, false), (block.transform.position, counter.text, block.GetComponent<Renderer>().material.name, block.GetComponent<Collider>().isTrigger, body.useGravity));
        Touch(block, player);
        block.SendMessage("OnMouseUp");
        // Dropping it while touching the player puts it back where it was, refunds the move and
        // brings back wood, a solid collider and gravity.
        Assert.Equal((placed, "1", "wood", false, true), (block.transform.position, counter.text, block.GetComponent<Renderer>().material.name, block.GetComponent<Collider>().isTrigger, body.useGravity));

        Touch(block, player, "OnTriggerExit");
        block.SendMessage("OnMouseDown");
        Frames(1);
        block.SendMessage("OnMouseUp");
        // A drag away from the player ends at x 3 and spends the last move; with gravity on, the
        // block then falls below y 2.
        Assert.Equal(("0", 3f), (counter.text, block.transform.position.x));
        Frames(5);
        Assert.True(block.transform.position.y < 2);
        Input.mousePosition = new Vector3(-4, 0);
        block.SendMessage("OnMouseDown");
        Frames(1);
        // With no moves left a drag does not move it, and a drop on the player refunds nothing.
        Assert.Equal(3f, block.transform.position.x);
        Touch(block, player);
        block.SendMessage("OnMouseUp");
        Assert.Equal("0", counter.text);
    }

    [Fact]
    public void WreckingBallLineRunsFromItsAnchorToTheBall()
    {
        GameObject anchor = Thing("anchor", 0, 6);
        LineRenderer line = anchor.AddComponent<LineRenderer>();
        Rigidbody ball = Thing("ball", 2, 3).AddComponent<Rigidbody>();
        anchor.AddComponent<WreckingBallLine>().ball = ball.gameObject;
        Frames(10);
        // The line runs from the anchor at (0,6) to the ball, which has fallen below its starting
        // y of 3 over 10 frames.
        Assert.Equal((new Vector3(0, 6), ball.transform.position), (line.GetPosition(0), line.GetPosition(1)));
        Assert.True(line.GetPosition(1).y < 3);
    }
}

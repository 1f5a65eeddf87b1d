/*
 * Checks the switch, button and trigger components that move doors, platforms and boxes when the
 * player touches them. The first test uses Level1's own Switch and Door; the rest build each
 * component by hand around the Stage player and send its trigger messages through Touch. Each
 * scenario sets the public fields, runs one frame before any touch, then runs a fixed number of
 * frames and checks end positions, so changing a frame count changes how far parts have moved by
 * the time they are checked.
 */
using UnityEngine;
using UnityEngine.Events;
using Xunit;

public class MechanicsTests : Play
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this initializer gives every test a fresh scene
    /// and player through Stage.
    /// </summary>
    readonly GameObject player = Stage();

    [Fact]
    public void LevelSwitchOpensItsDoorWhilePressedAndButtonsMoveTheirParts()
    {
        Boot();
        Do("press GameFlowFuntions.LoadLevelFromMenu Level1", "enter Switch", "frames 100");
        // While the switch is pressed the door rises from y 1 to 4 and the switch sinks by 0.2.
        Assert.Equal((new Vector3(10, 4), new Vector3(9, -0.2f)), (Named("Door").transform.position, Named("Switch").transform.position));
        Do("leave Switch", "frames 100");
        Assert.Equal((new Vector3(10, 1), new Vector3(9, 0)), (Named("Door").transform.position, Named("Switch").transform.position));
        // A press and release in the same step leaves the switch up.
        Do("enter Switch", "leave Switch", "frames 100");
        Assert.Equal(new Vector3(9, 0), Named("Switch").transform.position);
        // Leaving and entering again after 20 frames must end with the switch down, so the second
        // press wins over the release before it.
        Do("enter Switch", "frames 20", "leave Switch", "enter Switch", "frames 100");
        Assert.Equal(new Vector3(9, -0.2f), Named("Switch").transform.position);

        GameObject button = Thing("button"), door = Thing("door", 5);
        // ButtonDoor's door starts at (5,0) and should end at that position plus doorOffset (0,3).
        ButtonDoor pair = Thing("pad").AddComponent<ButtonDoor>();
        (pair.button, pair.door, pair.offset, pair.doorOffset) = (button, door, new Vector3(0, -0.2f), new Vector3(0, 3));
        GameObject wall = Thing("wall");
        ButtonDisableGameObject disabler = Thing("disabler").AddComponent<ButtonDisableGameObject>();
        (disabler.toBeDestroyed, disabler.target, disabler.speed) = (wall, Thing("target", 0, -1).transform, 5);
        GameObject boxes = Thing("boxes");
        Rigidbody box = Thing("box", 0, 0, boxes.transform).AddComponent<Rigidbody>();
        box.isKinematic = true;
        ButtonDropBoxes dropper = Thing("dropper").AddComponent<ButtonDropBoxes>();
        (dropper.parent, dropper.targetPos) = (boxes, new Vector3(0, -1));
        ButtonMovablePlatform platform = Thing("platform").AddComponent<ButtonMovablePlatform>();
        (platform.start, platform.target, platform.speed) = (Thing("a").transform, Thing("b", 4).transform, 2);
        // The gate is a child of door, so its localPosition should end at close (0,-2) wherever
        // door moves.
        DoorTrigger closer = Thing("closer").AddComponent<DoorTrigger>();
        (closer.door, closer.CloseDoor, closer.close, closer.speed) = (Thing("gate", 0, 0, door.transform), true, new Vector3(0, -2), 4);
        Frames(1);

        // The four pads fire on a player touch; the platform is started with setMovement instead.
        foreach (GameObject pad in new[] { pair.gameObject, disabler.gameObject, dropper.gameObject, closer.gameObject }) Touch(pad, player);
        platform.setMovement(true);
        Frames(60);
        Assert.Equal(new Vector3(5, 3), door.transform.position);
        Assert.Equal(new Vector3(0, -2), closer.door.transform.localPosition);
        // button, wall and the dropper itself are expected gone once their actions finish.
        Assert.Null(GameObject.Find("button"));
        Assert.Null(GameObject.Find("wall"));
        Assert.Null(GameObject.Find("dropper"));
        Assert.True(box.transform.position.y < -1);
        // After 60 frames at speed 2 the platform has gone 2.4 of the 4 toward b, and turning
        // movement off brings it back to a at zero.
        Assert.Equal(new Vector3(2.4f, 0), platform.transform.position);
        platform.setMovement(false);
        Frames(60);
        Assert.Equal(Vector3.zero, platform.transform.position);

        // With returnWhenNotOn set, a press of 10 frames, a release of 5 and a second press must
        // still leave knob down by offset and hatch fully open at (5,3).
        ButtonDoor returning = Thing("returning").AddComponent<ButtonDoor>();
        (returning.button, returning.door, returning.offset, returning.doorOffset, returning.returnWhenNotOn) = (Thing("knob"), Thing("hatch", 5), new Vector3(0, -0.2f), new Vector3(0, 3), true);
        Frames(1);
        Touch(returning.gameObject, player);
        Frames(10);
        Touch(returning.gameObject, player, "OnTriggerExit");
        Frames(5);
        Touch(returning.gameObject, player);
        Frames(60);
        Assert.Equal((new Vector3(0, -0.2f), new Vector3(5, 3)), (returning.button.transform.position, returning.door.transform.position));
    }

    [Fact]
    public void TimedButtonReturnsAfterItsTimeUnlessPressedAgain()
    {
        GameObject pad = Thing("pad");
        ButtonBehaviour button = pad.AddComponent<ButtonBehaviour>();
        (button.Button, button.offset, button.onlyWhenPressed, button.hasTimeToReturn, button.timeToReturn) = (pad, new Vector3(0, -0.5f), true, true, 1);
        (button.function, button.returnFunction) = (new UnityEvent(), new UnityEvent());
        // pressed counts calls of function and returned counts calls of returnFunction;
        // timeToReturn is 1.
        int pressed = 0, returned = 0;
        button.function.AddListener(() => pressed++);
        button.returnFunction.AddListener(() => returned++);
        Frames(1);

        Touch(pad, player);
        Frames(30);
        Touch(pad, player, "OnTriggerExit");
        Frames(25);
        Touch(pad, player);
        Frames(40);
        // The second press lands 25 frames after the exit, before the time runs out, so function
        // has fired twice and returnFunction never.
        Assert.Equal((2, 0, new Vector3(0, -0.5f)), (pressed, returned, pad.transform.position));

        Touch(pad, player, "OnTriggerExit");
        Frames(45);
        Assert.Equal(0, returned);
        Frames(10);
        // After the final exit, returnFunction has not fired at 45 frames but has at 55, so the
        // wait set by timeToReturn ends between the two.
        Assert.Equal(1, returned);
        Frames(30);
        // Thirty frames later the pad is back at its origin.
        Assert.Equal(Vector3.zero, pad.transform.position);
    }

    [Fact]
    public void SwitchesFlipObjectsPowerTheBallTurnTheRotatorAndHideTheSecretRoom()
    {
        GameObject a = Thing("a"), b = Thing("b"), c = Thing("c");
        // b starts inactive so the flip can be seen turning it on.
        b.SetActive(false);
        ActivateDisactivateObject flip = Thing("flip").AddComponent<ActivateDisactivateObject>();
        (flip.set1, flip.set2, flip.useTwoSets) = (new[] { a, b }, new[] { c }, true);
        Rigidbody ball = Thing("ball").AddComponent<Rigidbody>();
        ball.useGravity = false;
        ActivateRBBall power = Thing("power").AddComponent<ActivateRBBall>();
        (power.rigidbody, power.Button, power.moveTarget) = (ball.gameObject, Thing("knob"), new Vector3(0, -0.3f));
        GameObject wheel = Thing("wheel");
        wheel.AddComponent<Rotator>().enabled = false;
        ActivateRotatorTouch handle = Thing("handle").AddComponent<ActivateRotatorTouch>();
        handle.RotatorObject = wheel;
        GameObject room = Thing("room");
        MeshRenderer cover = room.AddComponent<MeshRenderer>();
        room.AddComponent<SecretRoomTrigger>();
        Thing("spawn", 0, 0).AddComponent<DestroyStartPoint>();
        Frames(1);

        foreach (GameObject t in new[] { flip.gameObject, power.gameObject, room }) Touch(t, player);
        // The rotator handle reacts to mouse messages, sent here directly.
        handle.gameObject.SendMessage("OnMouseDown");
        Frames(20);
        // The flip toggles each object in both sets (a off, b on, c off), and the component is
        // expected to remove itself afterwards.
        Assert.Equal((false, true, false), (a.activeSelf, b.activeSelf, c.activeSelf));
        Assert.Null(flip.gameObject.GetComponent<ActivateDisactivateObject>());
        // The ball gets gravity and falls, and the knob is destroyed.
        Assert.True(ball.useGravity);
        Assert.True(ball.transform.position.y < 0);
        Assert.Null(GameObject.Find("knob"));
        Quaternion turned = wheel.transform.rotation;
        Assert.NotEqual(0, turned.z);
        Assert.False(cover.enabled);

        handle.gameObject.SendMessage("OnMouseUp");
        Touch(room, player, "OnTriggerExit");
        Frames(5);
        // After mouse up the wheel keeps the angle it reached; leaving the room turns the cover
        // renderer back on.
        Assert.Equal(turned, wheel.transform.rotation);
        Assert.True(cover.enabled);
        Assert.NotNull(GameObject.Find("spawn"));
        // spawn stays while the player is near and is expected destroyed once the player is at x
        // 51.
        player.transform.position = new Vector3(51, 0);
        Frames(1);
        Assert.Null(GameObject.Find("spawn"));
    }
}

/*
 * Checks three pieces without the menus: MatchData's round trip through Serializer.Save and
 * Serializer.load, the Dpad's pointer handling, and how SensitiveJoystick maps a drag to axis
 * values. Each test calls Engine.Reset first so that objects left by another test are not found.
 * Parallel runs are turned off for the assembly because the tests share engine state, the console
 * error writer and environment variables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using CnControls;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DataAndControlsTests
{
    [Serializable]
    public class Intruder { public string Command = "rm"; }

    /// <summary>
    /// Builds a GhostRecord whose ghost queue holds one frame per x, in the order given, all with
    /// the same other values.
    /// </summary>
    static GhostRecord Run(string id, float time, params float[] xs)
    {
        var run = new GhostRecord { PlayerId = id, RunTime = time, ghost = new Queue<GhostRecord.Frame>() };
        foreach (float x in xs) run.ghost.Enqueue(new GhostRecord.Frame(x, 1.65f, 2, -1, true));
        return run;
    }

    [Fact]
    public void MatchDataSurvivesTheTripAndOtherTypesAreRefused()
    {
        Engine.Reset();
        var md = new MatchData(new byte[] { 1, 0, 1 });
        md.AddData(Run("p_1", 3.5f, 2, 2.2f));
        md.AddData(Run("p_2", 999, 2));
        // Save takes no argument, so the test can hand the MatchData to it only through this scene
        // controller.
        new GameObject("scene").AddComponent<MultiplayerSceneController>().md = md;

        MatchData back = Serializer.load(Serializer.Save());

        Assert.Equal(new byte[] { 1, 0, 1 }, back.map);
        // Drawn[2] lies past the two frames that were enqueued and is expected false, so the
        // loaded arrays have more slots than frames and the spare ones read as not drawn.
        Assert.Equal(("p_1", 3.5f, 2.2f, (byte)0, true, false), (back.first.ID, back.first.Time, back.first.X[1], back.first.ScaleX[0], back.first.Drawn[1], back.first.Drawn[2]));
        Assert.Equal(("p_2", 999f), (back.second.ID, back.second.Time));

        using var bytes = new MemoryStream();
        new BinaryFormatter().Serialize(bytes, new Intruder());
        // A payload holding some other serializable type must be refused with
        // SerializationException instead of being returned.
        Assert.Throws<SerializationException>(() => Serializer.load(bytes.ToArray()));
    }

    /// <summary>
    /// Makes a 40 by 40 arrow centred at x; the Dpad test places arrows at -50 and 50, so the right
    /// one spans x 30 to 70 and a press at x 45 hits only that one.
    /// </summary>
    static DpadAxis Arrow(float x, float multiplier)
    {
        var g = new GameObject("arrow");
        g.AddComponent<RectTransform>().sizeDelta = new Vector2(40, 40);
        g.transform.position = new Vector3(x, 0);
        DpadAxis axis = g.AddComponent<DpadAxis>();
        axis.AxisMultiplier = multiplier;
        return axis;
    }

    [Fact]
    public void DpadPressSetsTheAxisUntilTheSamePointerIsReleased()
    {
        Engine.Reset();
        DpadAxis left = Arrow(-50, -1), right = Arrow(50, 1);
        Dpad dpad = new GameObject("dpad").AddComponent<Dpad>();
        dpad.DpadAxis = new[] { left, right };

        dpad.OnPointerDown(new PointerEventData { position = new Vector2(45, 10), pointerId = 3 });
        Assert.Equal((0f, 1f), (left.Axis.Value, right.Axis.Value));
        // A release from pointer 4 leaves the axis held; only pointer 3, which pressed, clears it.
        dpad.OnPointerUp(new PointerEventData { pointerId = 4 });
        Assert.Equal(1f, right.Axis.Value);
        dpad.OnPointerUp(new PointerEventData { pointerId = 3 });
        Assert.Equal(0f, right.Axis.Value);
    }

    [Fact]
    public void SensitiveJoystickKeepsTheDragsSignsWithinRangeThroughItsCurve()
    {
        Engine.Reset();
        SensitiveJoystick stick = new GameObject("Joystick").AddComponent<SensitiveJoystick>();
        stick.SensitivityCurve = new AnimationCurve(new Keyframe(0, 0, 0, 0), new Keyframe(1, 1, 0, 0));

        stick.OnPointerDown(new PointerEventData { position = new Vector2(100, 100) });
        // The drag moves (-200, -12.5) from the press: horizontal is expected clamped to -1 and
        // vertical stays negative after the curve.
        stick.OnDrag(new PointerEventData { position = new Vector2(-100, 87.5f) });

        Assert.Equal(-1f, stick.HorizintalAxis.Value);
        Assert.Equal(-0.15625f, stick.VerticalAxis.Value, 5);
    }
}

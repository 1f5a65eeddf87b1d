/*
 * Base class for scene tests: each instance makes a temporary folder, names its prefs and match
 * files to the program through environment variables, and captures the program's error output in
 * log. Boot, Do and Frames drive the program through Start and Engine, while Thing, Stage and
 * Touch build objects and send them trigger messages directly. Dispose puts the error writer back
 * and deletes the folder, so no saved data carries over between tests.
 */
using System;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>Plays the example's game from its commands, with its own saved data and match file.</summary>
public abstract class Play : IDisposable
{
    readonly string folder = Directory.CreateTempSubdirectory("game").FullName;
    readonly TextWriter playerLog = Console.Error;
    protected readonly StringWriter log = new StringWriter();
    protected string Prefs => Path.Combine(folder, "prefs.txt");
    protected string Matches => Path.Combine(folder, "matches.json");

    protected Play()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Prefs);
        Environment.SetEnvironmentVariable("GPGS_MATCHES", Matches);
        // Clears any player left by another test, so each test starts signed out until As sets
        // one.
        Environment.SetEnvironmentVariable("GPGS_PLAYER", null);
        // Output written to Console.Error goes into log, where tests look for lines such as "Ad
        // shown".
        Console.SetError(log);
    }

    /// <summary>Starts the program anew on the saved data, as far as the main menu.</summary>
    protected void Boot(params string[] prefs)
    {
        // With no prefs given the existing file is kept, which lets a later Boot in the same test
        // reload what was saved.
        if (prefs.Length > 0) File.WriteAllLines(Prefs, prefs);
        Start.Run();
        Do("frames 3");
    }

    protected string Do(params string[] commands)
    {
        var screen = new StringWriter();
        // Every command writes to the same writer, so the returned text holds all their output in
        // order.
        foreach (string c in commands) Start.Command(c, screen);
        return screen.ToString();
    }

    protected static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Engine.Frame();
    }

    /// <summary>An object of the scene at x, y, with a box collider.</summary>
    protected static GameObject Thing(string name, float x = 0, float y = 0, Transform parent = null)
    {
        var g = new GameObject(name);
        // The parent is set before localPosition, so x and y are relative to parent when one is
        // given.
        g.transform.SetParent(parent);
        g.transform.localPosition = new Vector3(x, y);
        g.AddComponent<BoxCollider>();
        return g;
    }

    /// <summary>An empty scene with a player in it.</summary>
    protected static GameObject Stage()
    {
        Engine.Reset();
        GameObject player = Thing("Player");
        player.tag = "Player";
        player.AddComponent<ControlledCapsuleCollider>();
        return player;
    }

    /// <summary>
    /// Sends the trigger message with the other object's collider; objects made by Thing or Stage
    /// always have a BoxCollider.
    /// </summary>
    protected static void Touch(GameObject trigger, GameObject other, string message = "OnTriggerEnter")
        => trigger.SendMessage(message, other.GetComponent<Collider>());

    protected static T Find<T>() where T : Object => Object.FindObjectOfType<T>();
    protected static GameObject Named(string name) => GameObject.Find(name);
    protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
    /// <summary>
    /// Reads as empty when the prefs file does not exist.
    /// </summary>
    protected string Saved => File.Exists(Prefs) ? File.ReadAllText(Prefs) : "";

    public void Dispose()
    {
        Console.SetError(playerLog);
        Directory.Delete(folder, true);
    }
}

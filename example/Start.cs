using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The host's part of Unity: registers the scenes and prefabs, loads the first scene, then runs
/// one typed command at a time.
/// </summary>
public static class Start
{
    static bool quit;

    static void OnQuit() => quit = true;

    public static void Run()
    {
        quit = false;
        Application.quitting -= OnQuit;
        Application.quitting += OnQuit;
        Engine.Reset();
        Scenes.Register();
        Engine.Start(Scenes.First);
    }

    static void Frames(int n)
    {
        for (int i = 0; i < n && !quit; i++) Engine.Frame();
    }

    /// <summary>Runs one command, then two frames after an action so that what it loads or makes has started; false once the game has quit.</summary>
    public static bool Command(string line, TextWriter output)
    {
        try
        {
            return Act(line, output);
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            output.WriteLine(Usage);
            return true;
        }
    }

    const string Usage = "commands: frames N | press Type.Method [arg] | touch | move X Y | enter NAME | leave NAME | screen | quit";

    static bool Act(string line, TextWriter output)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        GameObject player = GameObject.FindWithTag("Player");
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "frames":
                Frames(int.Parse(words[1]));
                break;
            case "press":
                Press(words[1], words.Length > 2 ? string.Join(" ", words.Skip(2)) : null, output);
                Frames(2);
                break;
            case "touch":
                (Input.touchCount, Input.anyKeyDown) = (1, true);
                Frames(2);
                break;
            case "move" when player == null:
                output.WriteLine("no player here");
                break;
            case "move":
                Vector3 target = player.transform.position + new Vector3(Number(words[1]), Number(words[2]));
                while (!quit && player && player.transform.position != target)
                {
                    player.transform.position = Vector3.MoveTowards(player.transform.position, target, 0.2f);
                    Frames(1);
                }
                Frames(2);
                break;
            case "enter":
            case "leave":
                string message = words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
                GameObject other = GameObject.Find(words[1]);
                if (other == null || player == null)
                {
                    output.WriteLine("no " + (player == null ? "player" : words[1]) + " here");
                    break;
                }
                other.SendMessage(message, player.GetComponent<Collider>());
                player.SendMessage(message, other.GetComponent<Collider>());
                Frames(2);
                break;
            case "screen":
                output.WriteLine("scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
                foreach (Text t in Object.FindObjectsOfType<Text>().Where(t => t.enabled))
                    output.WriteLine("text " + t.name + ": " + t.text);
                foreach (Button b in Object.FindObjectsOfType<Button>())
                    output.WriteLine("button " + b.name + ": " + b.image.sprite?.name + (b.interactable ? "" : " (not interactable)"));
                if (player) output.WriteLine("player " + player.transform.position);
                break;
            case "quit":
                return false;
            default:
                output.WriteLine(Usage);
                break;
        }
        return !quit;
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>A UI button: the public method of that component in the scene.</summary>
    static void Press(string target, string argument, TextWriter output)
    {
        string[] parts = target.Split('.');
        Type type = typeof(ProfileStatus).Assembly.GetTypes().FirstOrDefault(t => t.Name == parts[0]);
        object component = type == null ? null : typeof(Object).GetMethod("FindObjectOfType").MakeGenericMethod(type).Invoke(null, null);
        MethodInfo method = type?.GetMethods().FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == (argument == null ? 0 : 1));
        if (component == null || method == null)
        {
            output.WriteLine("no " + target + " here");
            return;
        }
        object[] args = argument == null ? null
            : new[] { Convert.ChangeType(argument, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
        try
        {
            method.Invoke(component, args);
        }
        catch (TargetInvocationException e)
        {
            Debug.LogError(e.InnerException);
        }
    }
}

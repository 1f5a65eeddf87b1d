using CnControls;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes and prefabs that the scripts name, built in code with the objects, names, tags and
/// fields that the scripts read. Sprites, clips and the material are blank placeholders.
/// </summary>
public static class Scenes
{
    public const string First = "Boot";

    static readonly Sprite idle = Blank<Sprite>("idle");

    static T Blank<T>(string name) where T : Object, new() => new T { name = name };

    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent);
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text t = Make(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Button UIButton(string name, Transform parent)
    {
        GameObject g = Make(name, parent);
        g.AddComponent<Image>();
        return g.AddComponent<Button>();
    }

    static Transform UICanvas()
    {
        GameObject canvas = Make("Canvas");
        canvas.AddComponent<Canvas>();
        return canvas.transform;
    }

    static GameObject Panel(string name, Transform parent, bool active, string title)
    {
        GameObject g = Make(name, parent);
        Label("Title", g.transform, title);
        g.SetActive(active);
        return g;
    }

    static GameObject Trigger(string name, float x, float y, Transform parent = null)
    {
        GameObject g = Make(name, parent, x, y);
        g.AddComponent<BoxCollider>();
        return g;
    }

    static GameObject Player(float x, float y)
    {
        GameObject g = Trigger("Player", x, y);
        g.tag = "Player";
        g.GetComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        g.AddComponent<ControlledCapsuleCollider>();
        return g;
    }

    /// <summary>Camera, canvas with its pause menu, scene flow and music: what every playing scene has.</summary>
    static PauseMenu Playing()
    {
        GameObject camera = Make("Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<BasicCameraTracker>();
        Transform canvas = UICanvas();
        PauseMenu pause = Make("PauseMenu", canvas).AddComponent<PauseMenu>();
        pause.PlayingUI = Make("PlayingUI", canvas);
        pause.PausedUI = Panel("PausedUI", canvas, false, "Paused");
        pause.sound = UIButton("Sound", pause.PausedUI.transform);
        (pause.on, pause.off) = (Blank<Sprite>("soundON"), Blank<Sprite>("soundOFF"));
        Common();
        return pause;
    }

    static void Common()
    {
        Make("GameFlow").AddComponent<GameFlowFuntions>();
        GameObject music = Make("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<SoundController>().musics = new[] { Blank<AudioClip>("theme"), Blank<AudioClip>("chase") };
    }

    public static void Register()
    {
        Engine.Asset("Red", Blank<Material>("Red"));
        Engine.Asset("CharacterSprite/idle", idle);
        Engine.Asset("CharacterSprite/run", Blank<Sprite>("run"));
        Engine.Prefab("Segments/Short", () => Segment(0, 20));
        Engine.Prefab("Segments/Long", () => Segment(1, 30));
        Engine.Prefab("Character", () =>
        {
            GameObject g = Player(0, 0);
            g.AddComponent<PlayerStatus>();
            return g;
        });
        Engine.Prefab("GameOverUI", () =>
        {
            GameObject g = Make("GameOverUI");
            g.AddComponent<EndGame>().score = Label("Score", g.transform);
            return g;
        });
        Engine.Prefab("LevelEndUI", () =>
        {
            GameObject g = Make("LevelEndUI");
            g.AddComponent<LoadLevelManager>();
            Label("Title", g.transform, "Level Complete!");
            return g;
        });
        Engine.Prefab("MultiplayerEndRunUI", () =>
        {
            GameObject g = Make("MultiplayerEndRunUI");
            MultiplayerEndUI ui = g.AddComponent<MultiplayerEndUI>();
            (ui.p1Time, ui.P2Time, ui.final) = (Label("You", g.transform), Label("Opponent", g.transform), Label("Result", g.transform));
            return g;
        });

        Engine.Scene(First, () =>
        {
            Make("Profile").AddComponent<ProfileStatus>();
            Make("GameController").AddComponent<GameController>();
            Make("AdControl").AddComponent<AdControl>();
        });
        Engine.Scene("MainMenu", MainMenu);
        Engine.Scene("Level1", () => Level(0, "Level2"));
        Engine.Scene("Level2", () => Level(1, "Level3"));
        Engine.Scene("Level3", () => Level(2, "MainMenu"));
        Engine.Scene("Runner", () =>
        {
            Make("RunController").AddComponent<RunController>();
            Make("Generator").AddComponent<LevelGenerator>();
            Playing();
        });
        Engine.Scene("MultiplayerMenu", () =>
        {
            Make("MultiplayerController").AddComponent<MultiplayerController>();
            Transform canvas = UICanvas();
            Make("MultiplayerMenu").AddComponent<MultiplayerMenu>().log = Label("Log", canvas);
            Common();
        });
        Engine.Scene("Multiplayer", Multiplayer);
    }

    /// <summary>A stretch of the runner's path, Begin to End, with a laser across it at x 10.</summary>
    static GameObject Segment(int id, float length)
    {
        GameObject g = Make("Segment" + id);
        Segment s = g.AddComponent<Segment>();
        (s.Id, s.Begin, s.End) = (id, Make("Begin", g.transform).transform, Make("End", g.transform, length).transform);
        GameObject laser = Make("Laser", g.transform, 10, 0);
        laser.AddComponent<LineRenderer>();
        laserTag tag = laser.AddComponent<laserTag>();
        tag.origin = Make("Origin", laser.transform, 0, 8).transform;
        tag.targets = new[] { Make("Tip", laser.transform, 0, -2).transform };
        return g;
    }

    static void MainMenu()
    {
        GameObject canvas = UICanvas().gameObject;
        canvas.tag = "InputCanvas";
        canvas.AddComponent<CanvasScaler>();
        MainMenuFunctions menu = Make("Menu").AddComponent<MainMenuFunctions>();
        menu.MainMenu = Panel("MainMenu", canvas.transform, true, "Main Menu");
        menu.LevelSelect = Panel("LevelSelect", canvas.transform, false, "Select a Level");
        menu.AboutText = Panel("About", canvas.transform, false, "A platformer of stars, a runner and a ghost race");
        menu.Settings = Panel("Settings", canvas.transform, false, "UI Scale");
        menu.RunnerDif = Panel("RunnerDif", canvas.transform, false, "Endless Runner");
        Make("Slider", menu.Settings.transform).AddComponent<Slider>().value = 0.5f;
        menu.sound = UIButton("Sound", menu.MainMenu.transform);
        (menu.locked, menu.oneStart, menu.twoStars, menu.threeStars, menu.neverPlayed, menu.soundOFF, menu.soundON) =
            (Blank<Sprite>("locked"), Blank<Sprite>("oneStar"), Blank<Sprite>("twoStars"), Blank<Sprite>("threeStars"),
             Blank<Sprite>("neverPlayed"), Blank<Sprite>("soundOFF"), Blank<Sprite>("soundON"));
        int[] needed = { 0, 2, 5 };
        for (int i = 0; i < needed.Length; i++)
        {
            Button b = UIButton("Level" + (i + 1), menu.LevelSelect.transform);
            Label("Number", b.transform);
            Level level = b.gameObject.AddComponent<Level>();
            (level.LevelID, level.StarsNeeded) = (i, needed[i]);
        }
        Common();
    }

    /// <summary>A puzzle level: a star, a secret, a pressure switch that opens a door, and the exit to next.</summary>
    static void Level(int id, string next)
    {
        Player(0, 1);
        ZoomPulseStar star = Trigger("Star", 5, 1).AddComponent<ZoomPulseStar>();
        (star.minScale, star.maxScale, star.speed) = (0.8f, 1.2f, 1);
        Trigger("Secret", 8, 4).AddComponent<SecretTrigger>();
        DoorFunctions door = Trigger("Door", 10, 1).AddComponent<DoorFunctions>();
        (door.doorOpenOffset, door.speed) = (new Vector3(0, 3), 2);
        GameObject pad = Trigger("Switch", 9, 0);
        ButtonBehaviour button = pad.AddComponent<ButtonBehaviour>();
        (button.Button, button.offset, button.onlyWhenPressed) = (pad, new Vector3(0, -0.2f), true);
        (button.function, button.returnFunction) = (new UnityEngine.Events.UnityEvent(), new UnityEngine.Events.UnityEvent());
        button.function.AddListener(() => door.setDoor(true));
        button.returnFunction.AddListener(() => door.setDoor(false));
        LoadSceneScript exit = Trigger("Exit", 12, 1).AddComponent<LoadSceneScript>();
        (exit.sceneID, exit.sceneName) = (id, next);
        Make("LevelSwitcher").AddComponent<InSceneLevelSwitcher>();
        Label("Level", Playing().PlayingUI.transform, "Level " + (id + 1));
    }

    static void Multiplayer()
    {
        GameObject player = Player(2, 1.65f);
        GhostRecord record = player.AddComponent<GhostRecord>();
        record.player = player;
        record.sptRenderer = Make("Sprite", player.transform).AddComponent<SpriteRenderer>();
        record.sptRenderer.sprite = idle;
        Trigger("START", 3, 1.65f);
        Trigger("FINISH", 20, 1.65f);
        Make("Generator").AddComponent<LevelGenerator>().Multiplayer = true;
        Transform canvas = Playing().transform.parent;
        MultiplayerSceneController scene = Make("MultiplayerController").AddComponent<MultiplayerSceneController>();
        (scene.Countdown, scene.startSprite) = (Label("Countdown", canvas), idle);
        Make("Joystick", canvas).AddComponent<SensitiveJoystick>();
    }
}

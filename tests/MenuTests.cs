/*
 * Checks start-up, the main menu's panels and level buttons, settings kept in saved data, the
 * rules for loading levels, the order of ads and the music. Boot writes key=value lines into the
 * prefs file to set stars per level, total stars, sound, UI scale and record; Sound=1 reads back
 * as sound off. Results are read from scene objects, from the text of the screen command and from
 * the captured error log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void BootLoadsTheProfileAndOpensTheMainMenuKeepingItsKeepers()
    {
        // StarLevel16 fills index 16 of starsLevels; Sound=1 loads as SoundVolume false.
        Boot("StarLevel0=3", "StarLevel16=1", "TotalStars=4", "Sound=1", "UIScale=0.75", "Record=12.5");

        Assert.Equal("MainMenu", Scene);
        ProfileStatus profile = Find<ProfileStatus>();
        Assert.Equal((3, 1, 4, false, 0.75f), (profile.starsLevels[0], profile.starsLevels[16], profile.StarsProfile, profile.SoundVolume, profile.UIScale));
        Assert.Equal(12.5f, Find<GameController>().Record);
        Assert.NotNull(Find<AdControl>());

        // Reloading the first scene must keep the same GameController with its deaths count, and
        // no second copy may exist.
        GameController game = GameController.instance;
        game.deaths = 2;
        UnityEngine.SceneManagement.SceneManager.LoadScene(Scenes.First);
        Frames(3);
        Assert.Equal((1, game, 2), (Object.FindObjectsOfType<GameController>().Length, GameController.instance, game.deaths));
    }

    [Fact]
    public void MainMenuPanelsAndLevelButtonsFollowTheStarsEarned()
    {
        Boot("StarLevel0=2", "TotalStars=2");
        MainMenuFunctions menu = Find<MainMenuFunctions>();
        var panels = new[] { menu.MainMenu, menu.LevelSelect, menu.AboutText, menu.Settings, menu.RunnerDif };
        // Joins the names of the active panels, so each step can check that exactly one is open.
        string Open() => string.Join(",", panels.Where(p => p.activeSelf).Select(p => p.name));

        Assert.Equal("MainMenu", Open());
        Do("press MainMenuFunctions.About");
        Assert.Equal("About", Open());
        Do("press MainMenuFunctions.ReturnToMain", "press MainMenuFunctions.Configurations");
        Assert.Equal("Settings", Open());
        Do("press MainMenuFunctions.ReturnToMain", "press MainMenuFunctions.PlayRunner");
        Assert.Equal("RunnerDif", Open());
        Do("press MainMenuFunctions.ReturnToMain");
        // UpdateButtons is pressed so that the buttons reflect the two stars before the screen is
        // read.
        string screen = Do("press MainMenuFunctions.PlayGame", "press MainMenuFunctions.UpdateButtons", "screen");

        Assert.Equal("LevelSelect", Open());
        Assert.Contains("button Level1: twoStars\n", screen);
        Assert.Contains("button Level2: neverPlayed\n", screen);
        Assert.Contains("button Level3: locked (not interactable)\n", screen);
        // Only the first two levels show a Number text, matching the two buttons that are not
        // locked.
        Assert.Equal(new[] { "1", "2" }, Object.FindObjectsOfType<Text>().Where(t => t.name == "Number").Select(t => t.text));
    }

    [Fact]
    public void SoundAndScaleAreKeptAcrossRestartsAndEraseLeavesAFreshProfile()
    {
        Boot();
        // From a fresh profile, Sound turns sound off and disables the music source.
        Do("press MainMenuFunctions.Sound");
        Assert.False(Find<SoundController>().manager.enabled);
        Do("press MainMenuFunctions.Configurations");
        Find<Slider>().value = 0.25f;
        Do("press MainMenuFunctions.UIScaleUpdate");
        Assert.Equal(0.25f, GameObject.FindWithTag("InputCanvas").GetComponent<CanvasScaler>().matchWidthOrHeight);

        Boot();
        // After a restart the setting is still there and the Sound button's screen entry shows
        // soundOFF.
        Assert.Contains("button Sound: soundOFF", Do("screen"));
        Assert.Equal((false, 0.25f), (ProfileStatus.instance.SoundVolume, ProfileStatus.instance.UIScale));

        // Command returns false for Erase and Exit; after Erase the saved data reads empty and the
        // next Boot has sound on again.
        Assert.False(Start.Command("press MainMenuFunctions.Erase", new System.IO.StringWriter()));
        Assert.Equal("", Saved);
        Boot();
        Assert.True(ProfileStatus.instance.SoundVolume);
        Assert.False(Start.Command("press MainMenuFunctions.Exit", new System.IO.StringWriter()));
    }

    [Fact]
    public void LevelsLoadOnlyWithTheStarsTheyNeedAndTheFlowMovesBetweenScenes()
    {
        Boot("TotalStars=2");
        // Asking for 5 stars with 2 earned is refused: the log shows denied and the scene stays
        // MainMenu.
        Do("press GameFlowFuntions.setStartNeeded 5", "press GameFlowFuntions.LoadLevelFromMenu Level3");
        Assert.Equal("MainMenu", Scene);
        Assert.Contains("denied", log.ToString());

        Do("press GameFlowFuntions.setStartNeeded 2", "press GameFlowFuntions.LoadLevelFromMenu Level2", "move 3 0");
        Assert.Equal("Level2", Scene);
        Do("press GameFlowFuntions.Restart");
        // Restart reloads Level2 and puts the player back at (0,1) after the 3, 0 move.
        Assert.Equal(("Level2", new Vector3(0, 1)), (Scene, GameObject.FindWithTag("Player").transform.position));

        Do("press GameFlowFuntions.ReturnToMenu");
        Assert.Equal("MainMenu", Scene);
        // Going back to the menu from a level shows an interstitial unit; from Runner it shows a
        // shared one.
        Assert.Contains("Ad shown: YOUR_INTERSTITIAL_15_AD_UNIT_ID", log.ToString());
        Do("press MainMenuFunctions.GoMP");
        Assert.Equal("MultiplayerMenu", Scene);
        Do("press GameFlowFuntions.ReturnToMenu", "press MainMenuFunctions.loadRunner 0");
        Assert.Equal("Runner", Scene);
        Do("press GameFlowFuntions.ReturnToMenu");
        Assert.Equal("MainMenu", Scene);
        Assert.Contains("Ad shown: YOUR_SHARED_15_AD_UNIT_ID", log.ToString());
    }

    /// <summary>
    /// Keeps the log lines starting with "Ad shown: " and cuts off that 10-character prefix.
    /// </summary>
    static string[] Shown(string log) => log.Split('\n').Where(l => l.StartsWith("Ad shown: ")).Select(l => l.Substring(10)).ToArray();

    [Fact]
    public void AdsShowTheFirstLoadedUnitInOrderAndEmptyOnesAreRequestedAgain()
    {
        Boot();
        AdControl ads = Find<AdControl>();
        // Five tries of each kind show four units each, in listed order, so the eight names are
        // the only shows and each fifth try shows nothing.
        for (int i = 0; i < 5; i++) ads.TryShowAd();
        for (int i = 0; i < 5; i++) ads.TryToShowShared();
        Assert.Equal(new[] { "INTERSTITIAL_15", "INTERSTITIAL_1", "INTERSTITIAL_065", "INTERSTITIAL", "SHARED_15", "SHARED_10", "SHARED_060", "SHARED_00" },
            Shown(log.ToString()).Select(s => s.Replace("YOUR_", "").Replace("_AD_UNIT_ID", "")));

        // After 1500 frames the used units have been requested again, so each kind shows its first
        // unit once more.
        Do("frames 1500");
        ads.TryShowAd();
        ads.TryToShowShared();
        Assert.Equal(new[] { "YOUR_INTERSTITIAL_15_AD_UNIT_ID", "YOUR_SHARED_15_AD_UNIT_ID" }, Shown(log.ToString()).Skip(8));
    }

    [Fact]
    public void MusicPlaysARandomTrackAndFadesInOnlyWithSoundOn()
    {
        Boot();
        SoundController music = Find<SoundController>();
        Assert.Contains(music.manager.clip, music.musics);
        Assert.True(music.manager.enabled);
        // The music volume rises with frames, about 0.01 after 100 frames and 0.65 after 6700,
        // where it is expected to stay.
        Do("frames 100");
        Assert.InRange(music.manager.volume, 0.0099f, 0.0102f);
        Do("frames 6600");
        Assert.InRange(music.manager.volume, 0.65f, 0.6501f);

        // Booting with Sound=1 leaves the music source disabled.
        Boot("Sound=1");
        Assert.False(Find<SoundController>().manager.enabled);
    }
}

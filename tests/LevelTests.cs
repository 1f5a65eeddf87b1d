/*
 * Drives Level1 through the command interface to check what finishing it saves and what the pause
 * menu does. The Level helper first sets the stars needed to 0, so loading is never refused for
 * lack of stars.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    void Level(string name)
        => Do("press GameFlowFuntions.setStartNeeded 0", "press GameFlowFuntions.LoadLevelFromMenu " + name);

    [Fact]
    public void StarsSecretAndExitSaveOnlyTheGainAndTheNextLevelFollows()
    {
        Boot();
        Level("Level1");
        Transform star = Named("Star").transform;
        Do("frames 10");
        Assert.True(star.localScale.x < 1);
        Do("enter Exit");
        // Finishing with no pickup still records one star for level 0.
        Assert.Contains("StarLevel0=1", Saved);

        // The second run collects star and secret for three stars; the third collects only the
        // star and must not lower the saved totals.
        Level("Level1");
        Do("enter Star", "enter Secret");
        Assert.Null(Named("Star"));
        Assert.Null(Named("Secret"));
        string screen = Do("enter Exit", "screen");
        Assert.Contains("StarLevel0=3", Saved);
        Assert.Contains("TotalStars=3", Saved);
        Assert.Contains("text Title: Level Complete!", screen);
        Assert.Equal(Find<Canvas>().transform, Named("LevelEndUI").transform.parent);

        Do("press LoadLevelManager.LoadNextLevel");
        Assert.Equal("Level2", Scene);
        Level("Level1");
        Do("enter Star", "enter Exit");
        Assert.Contains("TotalStars=3", Saved);
        // Replaying for fewer than the saved 3 stars leaves TotalStars at 3, and the current-level
        // count is expected back at 0 after the exit.
        Assert.Equal(0, ProfileStatus.instance.StarsCurrentLevel);
    }

    [Fact]
    public void PauseMenuPausesResumesTogglesSoundAndResets()
    {
        Boot();
        Level("Level1");
        PauseMenu pause = Find<PauseMenu>();
        Do("press PauseMenu.Pause");
        Assert.Equal((0f, true, false), (Time.timeScale, pause.PausedUI.activeSelf, pause.PlayingUI.activeSelf));
        Do("press PauseMenu.Sound");
        Assert.Contains("Sound=1", Saved);
        Assert.Equal("soundOFF", pause.sound.image.sprite.name);
        Do("press PauseMenu.Resume", "move 4 2", "press PauseMenu.Reset");
        // Reset undoes the 4, 2 move, putting the player back at (0,1) with timeScale 1.
        Assert.Equal((1f, new Vector3(0, 1)), (Time.timeScale, GameObject.FindWithTag("Player").transform.position));

        Do("press PauseMenu.BackToMenu");
        Assert.Equal("MultiplayerMenu", Scene);
        Assert.Contains("Ad shown: YOUR_INTERSTITIAL_15_AD_UNIT_ID", log.ToString());

        Do("press GameFlowFuntions.ReturnToMenu", "press MainMenuFunctions.loadRunner 0");
        LevelGenerator before = Find<LevelGenerator>();
        // In Runner, Reset reloads the scene, so a new LevelGenerator instance replaces the one
        // found before.
        Do("press PauseMenu.Reset");
        Assert.Equal("Runner", Scene);
        Assert.NotSame(before, Find<LevelGenerator>());
    }
}

/*
 * Plays turn-based races between two players through the multiplayer menu, with the signed-in
 * player set by GPGS_PLAYER and matches kept in the test's JSON match file. As signs a player in
 * and opens the menu; Race touches to start, waits, moves 18 and enters FINISH. The first player
 * creates a match, then As for another player takes the other turn against the first one's ghost.
 * Tests check times, results, turn, status and acknowledgement in the match file.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MultiplayerTests : Play
{
    /// <summary>Starts the program as that player (null: nobody signed in) and opens the multiplayer menu.</summary>
    void As(string player)
    {
        Environment.SetEnvironmentVariable("GPGS_PLAYER", player);
        Boot();
        Do("press MainMenuFunctions.GoMP");
    }

    static string Log => Named("Log").GetComponent<Text>().text;

    /// <summary>
    /// The frames waited before moving set the race time, so a run that waits 20 ends slower than
    /// one that waits 0.
    /// </summary>
    string Race(int wait) => Do("touch", $"frames {wait}", "move 18 0", "enter FINISH", "screen");

    JsonElement Match(int i = 0) => JsonDocument.Parse(File.ReadAllText(Matches)).RootElement.GetProperty("Matches")[i];

    static string Results(JsonElement match) => string.Join(",", match.GetProperty("Results").EnumerateObject().Select(p => p.Name + ":" + p.Value));

    /// <summary>
    /// Reads each segment Id in the LevelGenerator, so two runs can be shown to use the same map.
    /// </summary>
    static byte[] Map() => Find<LevelGenerator>().segmentsInLevel.Select(s => (byte)s.GetComponent<Segment>().Id).ToArray();

    [Fact]
    public void MenuSignsInFromTheSettingAndOpensOnlyWhatItCan()
    {
        // With no player, sign-in fails and CreateMatch does not leave the menu.
        As(null);
        Assert.Equal("Failed to Login", Log);
        Do("press MultiplayerMenu.CreateMatch");
        Assert.Equal(("MultiplayerMenu", "Failed to Login"), (Scene, Log));

        As("ann");
        Assert.Equal("You are Ready to Play!", Log);
        Do("press MultiplayerMenu.ShowMatches", "press MultiplayerMenu.ShowInvitations");
        Assert.Equal(("MultiplayerMenu", "You are Ready to Play!"), (Scene, Log));
        Do("press MultiplayerMenu.CreateMatch");
        // A new match opens Multiplayer paused at timeScale 0 until the first touch.
        Assert.Equal(("Multiplayer", "TOUCH TO START!", 0f), (Scene, Named("Countdown").GetComponent<Text>().text, Time.timeScale));

        // ShowMatches as ann with one match in the file opens it in Multiplayer.
        As("ann");
        Do("press MultiplayerMenu.ShowMatches");
        Assert.Equal(("Multiplayer", 1), (Scene, JsonDocument.Parse(File.ReadAllText(Matches)).RootElement.GetProperty("Matches").GetArrayLength()));
        As("ann");
        Do("press MultiplayerMenu.BackMainMenu");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void SecondPlayerRacesTheFirstOnesGhostOnTheSameMapAndTheFasterWins()
    {
        As("ann");
        Do("press MultiplayerMenu.CreateMatch");
        byte[] map = Map();
        string first = Race(0);
        Assert.Contains("text Countdown: RUN!!!", first);
        Assert.Matches("text You: 1.[0-9]+S\ntext Opponent: \ntext Result: \n", first);
        // After the first run no player holds the turn and the match status is AutoMatching.
        Assert.Equal((JsonValueKind.Null, "AutoMatching"), (Match().GetProperty("Turn").ValueKind, ((GooglePlayGames.BasicApi.Multiplayer.TurnBasedMatch.MatchStatus)Match().GetProperty("Status").GetInt32()).ToString()));

        As("ann");
        Do("press MultiplayerMenu.ShowMatches");
        // ann cannot open the match again while it is not her turn.
        Assert.Equal(("MultiplayerMenu", "Cannot Connect/It's not Your Turn!"), (Scene, Log));

        As("bob");
        Do("press MultiplayerMenu.CreateMatch");
        Assert.Equal(map, Map());
        // The ghost's path has one point for each drawn frame of the first record.
        Assert.Equal(Find<MultiplayerSceneController>().md.first.Drawn.Count(d => d), Named("Ghost").GetComponent<GhostBehaviour>().Path.Count);
        string second = Race(20);
        Assert.Matches("text You: 2.[0-9]+S\ntext Opponent: 1.[0-9]+S\ntext Result: You Lost!!\n", second);
        // Results give the faster player 1 and the slower 2.
        Assert.Equal("p_1:1,p_2:2", Results(Match()));
    }

    void BothRace(int firstWaits, int secondWaits)
    {
        As("ann");
        Do("press MultiplayerMenu.CreateMatch");
        Race(firstWaits);
        As("bob");
        Do("press MultiplayerMenu.CreateMatch");
        Race(secondWaits);
    }

    [Fact]
    public void FirstPlayerWatchesTheCompletedMatchOnceAndSeesTheOutcome()
    {
        BothRace(0, 20);
        As("ann");
        Do("press MultiplayerMenu.ShowMatches");
        // Watching adds ann to Acknowledged; no GhostRecord is created and the camera follows p2.
        Assert.Equal(("Multiplayer", "ann"), (Scene, Match().GetProperty("Acknowledged")[0].GetString()));
        Assert.Null(Find<GhostRecord>());
        GameObject target = Named("p2");
        Assert.Same(target, Find<BasicCameraTracker>().m_Target);
        Assert.Contains("text Countdown: WATCHING RESULTS...TOUCH TO START!", Do("screen"));

        string screen = Do("touch", "frames 300", "screen");
        // After 300 frames the ghost has used up its path and the outcome is shown.
        Assert.Empty(target.GetComponent<GhostBehaviour>().Path);
        Assert.Matches("text You: 1.[0-9]+S\ntext Opponent: 2.[0-9]+S\ntext Result: You Won!!\n", screen);

        As("ann");
        Do("press MultiplayerMenu.ShowMatches");
        // A second ShowMatches stays in the menu because the result has already been watched.
        Assert.Equal("MultiplayerMenu", Scene);
    }

    [Fact]
    public void EqualTimesTieAndADeathOrATimeoutCountsAs999()
    {
        BothRace(0, 0);
        Assert.Contains("text Result: Tied!", Do("screen"));
        // Equal times give both players 3.
        Assert.Equal("p_1:3,p_2:3", Results(Match()));

        As("ann");
        // ShowInvitations as ann starts another match; a 40 move ends her run as Failed and passes
        // the turn to bob.
        Do("press MultiplayerMenu.ShowInvitations", "touch", "move 40 0");
        Assert.Contains("text You: Failed!", Do("screen"));
        Assert.Equal("bob", Match(1).GetProperty("Turn").GetString());
        As("bob");
        // bob waits 4600 frames without moving, which also counts as Failed, so both score 999 and
        // tie.
        Do("press MultiplayerMenu.ShowMatches", "touch", "frames 4600");
        Assert.Contains("text You: Failed!\ntext Opponent: Failed!\ntext Result: Tied!", Do("screen"));
    }

    [Fact]
    public void LeavingOnMyTurnForfeitsIt()
    {
        As("ann");
        // BackToMenu during ann's turn forfeits it: no player holds the turn and a shared ad
        // shows.
        Do("press MultiplayerMenu.CreateMatch", "touch", "press PauseMenu.BackToMenu");
        Assert.Equal(("MultiplayerMenu", JsonValueKind.Null), (Scene, Match().GetProperty("Turn").ValueKind));
        Assert.Contains("Ad shown: YOUR_SHARED_15_AD_UNIT_ID", log.ToString());

        As("bob");
        Do("press MultiplayerMenu.CreateMatch", "touch");
        // Leave ends bob's turn from code, with both runs Failed and both results 3.
        MultiplayerController.Instance.Leave();
        Assert.Contains("text You: Failed!\ntext Opponent: Failed!", Do("frames 2", "screen"));
        Assert.Equal("p_1:3,p_2:3", Results(Match()));
    }
}

/*
 * Drives the runner game through the Play harness's scripted commands and checks the results. The
 * first test covers level layout and segment recycling, the end-of-run screen, and how the record
 * is saved and compared. The second test covers an equal run and when retrying shows the shared
 * ad.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunnerTests : Play
{
    [Fact]
    public void RunnerChainsSegmentsAheadDropsThemBehindAndALaserEndsTheRunWithTheRecord()
    {
        Boot();
        Do("press MainMenuFunctions.loadRunner 0", "frames 1");
        LevelGenerator generator = Find<LevelGenerator>();
        var chain = generator.segmentsInLevel.ToArray();
        GameObject runner = GameObject.FindWithTag("Player");
        // Three segments are expected, with the first at x 29.9 and the runner starting at (1, 3).
        Assert.Equal((3, new Vector3(29.9f, 0), new Vector3(1, 3)), (chain.Length, chain[0].transform.position, runner.transform.position));
        // Each segment must start exactly at the previous segment's End, so the chain has no gaps.
        for (int i = 1; i < 3; i++) Assert.Equal(chain[i - 1].GetComponent<Segment>().End.position, chain[i].transform.position);
        Assert.Same(runner, Find<BasicCameraTracker>().m_Target);

        Do("move 0 7", "move 300 0");
        // After running, the original first segment is no longer the head, and the last one stays
        // more than 28 units ahead of the runner.
        Assert.NotSame(chain[0], generator.segmentsInLevel[0]);
        Assert.True(generator.segmentsInLevel.Last().transform.position.x - runner.transform.position.x > 28);

        Do("press GameFlowFuntions.Restart", "move 300 0");
        string first = Do("screen");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("text Score: Current Run: 38.5M\nYour Record: 0M\nNEW RECORD!!!\n38.5", first);
        Assert.Contains("Record=38.5", Saved);
        Assert.Null(Find<PauseMenu>());

        // A fresh boot with a lower start yields 38.4, just under the saved 38.5, so no new record
        // is announced.
        Boot();
        Do("press MainMenuFunctions.loadRunner 0", "move 0 -3", "move 300 0");
        Assert.Contains("text Score: Current Run: 38.4M\nYour Record: 38.5M\n", Do("screen"));
        Assert.DoesNotContain("NEW RECORD", Do("screen"));
        Do("press EndGame.Menu");
        Assert.Equal(("MainMenu", 1f), (Scene, Time.timeScale));
        Assert.Contains("Ad shown: YOUR_SHARED_15_AD_UNIT_ID", log.ToString());
    }

    [Fact]
    public void EqualRunIsNoNewRecordAndTryAgainShowsTheSharedAdOnlyAfterEnoughDeaths()
    {
        Boot();
        Do("press MainMenuFunctions.loadRunner 0", "move 300 0");
        GameController game = GameController.instance;
        (game.deaths, game.totalRuns) = (2, 449);
        Do("press EndGame.TryAgain");
        Assert.Equal(("Runner", 2, 1f), (Scene, game.deaths, Time.timeScale));
        Do("move 300 0");
        Assert.Equal(game.thisRun, game.Record);
        Assert.DoesNotContain("NEW RECORD", Do("screen"));
        Assert.DoesNotContain("Ad shown", log.ToString());

        // Either 5 deaths or 450 total runs is enough; each case resets deaths to 1 and totalRuns
        // to the run length.
        foreach ((int deaths, float total) in new[] { (5, 0f), (0, 450f) })
        {
            (game.deaths, game.totalRuns) = (deaths, total);
            Do("press EndGame.TryAgain", "move 300 0");
            Assert.Equal((1, game.thisRun), (game.deaths, game.totalRuns));
        }
        // Splitting on the marker gives one more piece than its number of occurrences.
        Assert.Equal(2, log.ToString().Split("Ad shown: YOUR_SHARED").Length - 1);
    }
}

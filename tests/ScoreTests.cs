/*
 * Tests of the end-of-run score screen and of what Reload does with a finished run: counters,
 * titles, coins, levels, achievements, doubling, fast forward and calls to the analytics bridge.
 * Most tests start with run, which starts the game, sets the first upgrade and drills a lane other
 * than BEST_LANE to the end, so ScoreScreen has a finished run to show. Private UI fields are
 * reached through chains of Field calls.
 */
using System.IO;
using System.Linq;
using QuadaNia;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScoreTests : Play
{
    private ScoreScreen score
    {
        get { return Find<ScoreScreen>(); }
    }

    /// <summary>
    /// Upgrades[0] is set after Start and before the drill press, so it applies to this run.
    /// </summary>
    private void run(int energy = 200)
    {
        Start();
        GDD.PlayerData.Upgrades[0].Value = energy;
        Run("press GameHandler.Drill " + (GAME.BEST_LANE + 1) % 3);
        RunToEnd();
    }

    private string total
    {
        // Follows three private fields, totalScoreCounter, then its text, then that object's text,
        // to reach the Text that shows the counted total.
        get { return ((Text)Field(Field(Field(score, "totalScoreCounter"), "text"), "text")).text; }
    }

    [Fact]
    public void TheScoreScreenCountsEachOreIntoTheTotalAndMovesTheBarByTheRunsExp()
    {
        run();
        // Waiting 10 lets the count finish; one score effect clone is expected for each collected
        // ore.
        Run("press ScoreScreen.ShowScore\nwait 10");
        Assert.Equal(GAME.GAIN.ToString("#,0"), total);
        Assert.Equal(Find<Drill>().CollectedOres.Count, GameObject.All.Count(go => go.name == "scoreFxInstance(Clone)"));
        // The bar fills to EXP over LevelExp, so EXP 3 with LevelExp 10 gives 0.3, and the label
        // shows EXP times 10 in metres, here 30 m.
        Assert.Equal(GAME.EXP / (float)GDD.PlayerData.LevelExp, ((Image)Field(score, "progressBar")).fillAmount, 3);
        Assert.Equal(GAME.EXP * 10 + " m", ((Text)Field(score, "currVal")).text);
    }

    [Fact]
    public void ForceEndPhaseJumpsToTheTotalAndThenDoesNothing()
    {
        run();
        // ForceEndPhase right after ShowScore sets TotalEarn to the full gain at once; pressing it
        // a second time later leaves the total unchanged.
        Run("press ScoreScreen.ShowScore\npress ScoreScreen.ForceEndPhase");
        Assert.Equal(GAME.GAIN, score.TotalEarn);
        Run("wait 1");
        Assert.Equal(GAME.GAIN.ToString("#,0"), total);
        Assert.Equal(GAME.EXP / (float)GDD.PlayerData.LevelExp, ((Image)Field(score, "progressBar")).fillAmount, 3);
        Run("press ScoreScreen.ForceEndPhase\nwait 1");
        Assert.Equal(GAME.GAIN.ToString("#,0"), total);
    }

    [Fact]
    public void TheTitleFollowsTheOreCount()
    {
        run();
        Drill drill = Find<Drill>();
        // Pairs of ore count and expected title index: 5 ores give NICE, 6 give GOOD, 10 give
        // PERFECT and 15 give MASTER.
        foreach (int[] countAndTitle in new int[][] { new[] { 5, 0 }, new[] { 6, 1 }, new[] { 10, 2 }, new[] { 15, 3 } })
        {
            // The same Ore instance is repeated, so the list length is what sets the title.
            drill.CollectedOres = Enumerable.Repeat(new Ore(), countAndTitle[0]).ToList();
            score.Show();
            Assert.Equal(new[] { "NICE\nMINING!", "GOOD\nMINING!", "PERFECT\nMINING!", "MASTER\nMINING!" }[countAndTitle[1]],
                ((Text)Field(score, "titleLabel")).text);
        }
    }

    [Fact]
    public void CollectPaysTheGainUpdatesAchievementsAndRebuildsTheLevel()
    {
        run();
        long gain = GAME.GAIN;
        int broken = GAME.DESTROY_COUNT;
        Run("press GameHandler.Reload");
        Assert.Equal(GameState.Ready, GameBase.CurrentState);
        // A fresh start holds 200 coins, so Reload adds the gain on top of them.
        Assert.Equal(200 + gain, GDD.PlayerData.Coin);
        Assert.Equal(0, GAME.GAIN);
        Assert.Equal(broken, GDD.PlayerData.Achievements[3].Score);
        // Progression of achievement 3 is its score over 100. Example: 50 broken blocks give 0.5.
        Assert.Equal(broken / 100f, GAME.ACHIEVEMENTS.GetProgression(3), 3);
        // The first 30 blocks, ten rows, are active again after the rebuild.
        Assert.All(Find<LevelController>().Earth.Land.Take(30), block => Assert.True(block.gameObject.activeSelf));
        Assert.Equal(1, GDD.PlayerData.Level);
    }

    [Fact]
    public void ACollectGainsAtMostOneLevelAndNeverPassesNine()
    {
        run();
        // An EXP far above any threshold still raises the level by only one; later, at level 9,
        // the level stays 9.
        GAME.EXP = 1000;
        Run("press GameHandler.Reload");
        Assert.Equal(2, GDD.PlayerData.Level);
        GDD.PlayerData.Level = 9;
        Run("press GameHandler.Drill 0");
        RunToEnd();
        GAME.EXP = 1000;
        Run("press GameHandler.Reload");
        Assert.Equal(9, GDD.PlayerData.Level);
    }

    [Fact]
    public void DoubleTheGainThroughTheRewardedVideoOrAtOnceWithAdsOff()
    {
        run();
        long gain = GAME.GAIN;
        // The first doubling goes through a rewarded video and hides the double button; after
        // ChangeAds the second doubling applies with no further video.
        Run("press GameHandler.DoubleUpReload");
        Assert.Equal(2 * gain, GAME.GAIN);
        Assert.Equal(1, VoodooSauce.RewardedVideoCount);
        Assert.False(((Button)Field(score, "doubleButton")).gameObject.activeSelf);
        Run("press TestCenter.ChangeAds\npress GameHandler.DoubleUpReload");
        Assert.Equal(4 * gain, GAME.GAIN);
        Assert.Equal(1, VoodooSauce.RewardedVideoCount);
    }

    [Fact]
    public void FastForwardRunsTimeThreeTimesAsFastUntilTheRunEnds()
    {
        Start();
        Run("press GameHandler.Drill 0\npress GameHandler.FastForward");
        Assert.Equal(3f, Time.timeScale);
        // deltaTime scales with timeScale, so each frame advances by three frame steps.
        Assert.Equal(3 * PlayerLoop.FrameStep, Time.deltaTime, 5);
        RunToEnd();
        Run("press GameHandler.Reload");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void AnAchievementThatReachesItsGoalStaysCompleteAndIsSaved()
    {
        run();
        Run("press GameHandler.Reload");
        // The goal is set one above the current score, so the blocks broken in the next run reach
        // it.
        GDD.GameData.Achievements[3].Goal = GDD.PlayerData.Achievements[3].Score + 1;
        Run("press GameHandler.Drill 0");
        RunToEnd();
        Run("press GameHandler.Reload");
        Assert.True(GDD.PlayerData.Achievements[3].IsComplated);
        Assert.Contains("{\"ID\":3,\"Score\":" + GDD.PlayerData.Achievements[3].Score + ",\"IsComplated\":true}", File.ReadAllText(Path.Combine(DataPath, "player.json")));
        // Dropping the score to 0 afterwards still reports full progression, because the completed
        // flag stays set.
        GAME.ACHIEVEMENTS.SetAchievementScore(3, 0);
        GAME.ACHIEVEMENTS.UpdateAchievementValues();
        Assert.Equal(1f, GAME.ACHIEVEMENTS.GetProgression(3));
    }

    [Fact]
    public void TheStartAndEndOfARunReachTheAnswersBridge()
    {
        run();
        // AndroidJavaObject records its calls as strings; a level start event is logged during the
        // run, and a level end event, scored with the gain, is logged on Reload.
        Assert.Contains("com.crashlytics.android.answers.Answers.logLevelStart(com.crashlytics.android.answers.LevelStartEvent)", AndroidJavaObject.Calls);
        long gain = GAME.GAIN;
        Run("press GameHandler.Reload");
        Assert.Contains("com.crashlytics.android.answers.LevelEndEvent.putScore(" + gain + ")", AndroidJavaObject.Calls);
        Assert.Contains("com.crashlytics.android.answers.Answers.logLevelEnd(com.crashlytics.android.answers.LevelEndEvent)", AndroidJavaObject.Calls);
    }
}

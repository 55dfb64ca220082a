/*
 * Play-mode tests of a single drilling run. Each test calls Start, drives the game with scripted
 * press, tap and wait commands passed to Run, and then checks the drill, the level's Earth blocks
 * and the shared GAME counters. Expected earnings are summed from block values before drilling,
 * because collecting changes the blocks. One test deletes the data folder so that a second Start
 * begins from nothing.
 */
using System.IO;
using System.Linq;
using QuadaNia;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : Play
{
    /// <summary>
    /// Looked up again on every access rather than cached, so it reads whatever Drill the scene
    /// holds at that moment.
    /// </summary>
    private Drill drill
    {
        get { return Find<Drill>(); }
    }

    /// <summary>
    /// Block index i counts as lane i % 3, so the first rows*3 blocks cover that many rows. A lane
    /// of -1 sums all three lanes. Example: rows 2 with lane 1 adds blocks 1 and 4.
    /// </summary>
    private static int orePrices(int rows, int lane = -1)
    {
        LevelController level = Find<LevelController>();
        int sum = 0;
        for (int i = 0; i < rows * 3; i++)
        {
            if (lane < 0 || i % 3 == lane)
            {
                sum += level.Earth[i].Value;
            }
        }
        return sum;
    }

    [Fact]
    public void DrillingDigsThreeLanesToTheDepthCollectsTheOreAndEndsOnTheScoreScreen()
    {
        Start();
        // Upgrades[0] is the value that ScoreTests' run helper sets as energy; 200 lets this run
        // dig three rows.
        GDD.PlayerData.Upgrades[0].Value = 200;
        // Picks a lane that is not BEST_LANE. Example: with BEST_LANE 2 this gives lane 0.
        int lane = (GAME.BEST_LANE + 1) % 3;
        int expected = orePrices(3);
        Run("press GameHandler.Drill " + lane);
        Assert.Equal(GameState.Game, GameBase.CurrentState);
        // A second press with another lane must leave StartPosIndex at the first lane.
        Run("press GameHandler.Drill " + (lane + 1) % 3);
        Assert.Equal(lane, drill.StartPosIndex);
        RunToEnd();
        Assert.Equal(expected, GAME.GAIN);
        Assert.Equal(expected, drill.CollectedOres.Sum(o => o.Price));
        // Three rows dug give an EXP of 3.
        Assert.Equal(3, GAME.EXP);
        Assert.True(Find<ScoreScreen>().gameObject.activeSelf);
    }

    [Fact]
    public void ARunEndsWhenEnergyRunsOut()
    {
        Start();
        Run("press GameHandler.Drill 0");
        RunToEnd();
        // With default energy the run stops before it clears three rows, so the gain stays below
        // the full sum.
        Assert.True(drill.Energy <= 0f);
        Assert.NotEqual(0, drill.StartPosIndex);
        Assert.True(GAME.GAIN < orePrices(3));
    }

    [Fact]
    public void TheThirdDrillOfTheBestSpotBoostsTheDrillAndDoublesEarnings()
    {
        Start();
        // Each drill of the best lane moves BestLode to count % 3, giving 1, 2 and then 0, while
        // the screen shows the count out of three.
        for (int count = 1; count <= 3; count++)
        {
            Run("press GameHandler.Drill " + GAME.BEST_LANE);
            Assert.Equal(count % 3, GDD.GameMech.BestLode);
            Assert.Contains("BEST SPOT " + count + "/3", Host.Program.Screen());
            if (count < 3)
            {
                RunToEnd();
                Run("press GameHandler.Reload");
            }
        }
        Assert.True(drill.IsBoosted);
        Assert.Equal(2, GAME.EARN_MULT);
        // A newly built GameMech data also reads BestLode 0.
        Assert.Equal(0, new GameMechBuilder().GetData().BestLode);
        RunToEnd();
        Assert.Equal(drill.CollectedOres.Sum(o => o.Price), GAME.GAIN);
    }

    [Fact]
    public void TappingAFindCollectsItsOreAndATapOnNothingDoesNothing()
    {
        Start();
        // EZ_1 is the find under test; its ore price and block are read before any drilling.
        Interact3DObject find = GameObject.All.Find(go => go.name == "EZ_1").GetComponent<Interact3DObject>();
        int price = find.RelativeOre.Price;
        // Drills the lane after the find's lane, modulo 3. Example: a find in block 7 is in lane
        // 1, so lane 2 is drilled. The tap on Land_0 hits no find.
        Run("press GameHandler.Drill " + (find.RelativeBlock.Index % 3 + 1) % 3 + "\ntap Land_0");
        Assert.Equal(0, GAME.GAIN);
        Run("tap EZ_1");
        Assert.Equal(price, GAME.GAIN);
        Assert.Contains(find.RelativeOre, drill.CollectedOres);
        Assert.False(find.RelativeBlock.HasOre);
        Assert.False(find.gameObject.activeSelf);
        // Collecting a find is written to player.json straight away.
        Assert.Contains("\"IsCollectDone\":true", File.ReadAllText(Path.Combine(DataPath, "player.json")));
        // On a fresh start, the drill breaks the find's block: the find goes off show and a tap adds nothing.
        Directory.Delete(DataPath, true);
        Start();
        // This time the drill goes down the find's own lane.
        Run("press GameHandler.Drill " + find.RelativeBlock.Index % 3 + "\nwait 2");
        // Looked up again after the new Start instead of reusing the earlier reference.
        find = GameObject.All.Find(go => go.name == "EZ_1").GetComponent<Interact3DObject>();
        Assert.Contains(find.RelativeOre, drill.CollectedOres);
        Assert.False(find.gameObject.activeSelf);
        long gain = GAME.GAIN;
        Run("tap EZ_1");
        Assert.Equal(gain, GAME.GAIN);
    }

    [Fact]
    public void TheBonusStageCollectsTheNeighboursAndShowsTheLevelPopup()
    {
        Start();
        GDD.PlayerData.Upgrades[0].Value = 500;
        GDD.PlayerData.Upgrades[1].Value = 12;
        LevelController level = Find<LevelController>();
        // Index of the first block in row LevelExp. Example: LevelExp 10 gives block 30.
        int first = GDD.PlayerData.LevelExp * 3;
        // The drilled block of one row has no ore, and the ore of another has no neighbour with ore.
        level.Earth[first + 1].Dissmiss();
        level.Earth[first + 3].Dissmiss();
        level.Earth[first + 5].Dissmiss();
        // Every ore in the 33 blocks, eleven rows, starting at that row must end up collected,
        // each one only once.
        Ore[] ores = Enumerable.Range(first, 33).Where(i => level.Earth[i].HasOre).Select(i => level.Earth[i].Ore).ToArray();
        Run("press GameHandler.Drill 1");
        RunToEnd();
        Assert.True(GAME.NEW_AREA);
        Assert.All(ores, ore => Assert.Contains(ore, drill.CollectedOres));
        Assert.Equal(drill.CollectedOres.Count, drill.CollectedOres.Distinct().Count());
        Assert.Equal(drill.CollectedOres.Sum(o => o.Price), GAME.GAIN);
        // bonusBlockCount is private and read through Field; 13 is expected with Upgrades[1] set
        // to 12.
        Assert.Equal(13, Field(drill, "bonusBlockCount"));
        Assert.True(Find<LevelPopup>().gameObject.activeSelf);
        Assert.False(Find<ScoreScreen>().gameObject.activeSelf);
        // While the level popup is open the score screen stays hidden until ShowScore is pressed.
        Run("press GameHandler.ShowScore");
        Assert.True(Find<ScoreScreen>().gameObject.activeSelf);
        Run("press GameHandler.Reload");
        // Reloading after a new area raises the level to 2 and takes LevelExp from the second
        // entry of Experiences.
        Assert.Equal(2, GDD.PlayerData.Level);
        Assert.Equal(GDD.GameData.Experiences[1], GDD.PlayerData.LevelExp);
    }
}

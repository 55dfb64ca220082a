/*
 * Checks the state right after a fresh Start: Ready state, starting coin and level, both save
 * files, ore value in the lanes and no active popup window.
 */
using System.IO;
using QuadaNia;
using Xunit;

public class StartTests : Play
{
    [Fact]
    public void AFreshStartIsReadyWithFirstValuesAndOreInTheLanes()
    {
        Start();
        Assert.Equal(GameState.Ready, GameBase.CurrentState);
        Assert.Equal(200, GDD.PlayerData.Coin);
        Assert.Equal(1, GDD.PlayerData.Level);
        Assert.True(File.Exists(Path.Combine(DataPath, "player.json")));
        Assert.True(File.Exists(Path.Combine(DataPath, "gmac.dat")));
        LevelController level = Find<LevelController>();
        int[] lanes = new int[3];
        // Sums block values for each lane over Upgrades[1].Value rows. BEST_LANE must be the lane
        // with the largest sum, and on a tie the first such lane.
        for (int i = 0; i < GDD.PlayerData.Upgrades[1].Value * 3; i++)
        {
            lanes[i % 3] += level.Earth[i].Value;
        }
        Assert.True(lanes[0] + lanes[1] + lanes[2] > 0);
        Assert.Equal(System.Array.IndexOf(lanes, System.Linq.Enumerable.Max(lanes)), GAME.BEST_LANE);
        Assert.Contains("PlayerAccount/coinText/text/text: 200", Host.Program.Screen());
        Assert.DoesNotContain(UnityEngine.GameObject.All, go => go.activeInHierarchy && go.GetComponent<QuadaNia.UI.PopupWindow>() != null);
    }
}

using System.Collections.Generic;

/// <summary>
/// The player's saved progress.
/// </summary>
[System.Serializable]
public class PlayerData
{
    public long Coin { get; set; }
    public int Level { get; set; }
    public int LevelExp { get; set; }
    public int Experience { get; set; }
    public int Best { get; set; }
    public int SelectedItemIndex { get; set; }
    /// <summary>
    /// Catalogue indexes of the items owned.
    /// </summary>
    public List<int> ItemPurchases { get; set; }
    public List<PlayerAchievement> Achievements { get; set; }
    /// <summary>
    /// 0 energy, 1 depth rows, 2 offline income per hour.
    /// </summary>
    public List<UpgradeData> Upgrades { get; set; }
    public bool IsCollectDone { get; set; }
    public string ExitTime { get; set; }
}

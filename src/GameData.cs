using System.Collections.Generic;

/// <summary>
/// Keeps game data
/// </summary>
[System.Serializable]
public class GameData
{
    public GameData() { }

    /// <summary>
    /// Game version
    /// </summary>
    public string Version { get; set; }
    /// <summary>
    /// Is data initialized
    /// </summary>
    public bool Initialized { get; set; }
    /// <summary>
    /// How many time player lost
    /// </summary>
    public int FailCount { get; set; }
    /// <summary>
    /// Chance for occur type of ore
    /// </summary>
    public int LuckFactor { get; set; }


    /// <summary>
    /// Experience values
    /// </summary>
    public List<int> Experiences { get; set; }
    /// <summary>
    /// Ore values
    /// </summary>
    public List<OreModel> Ores { get; set; }
    /// <summary>
    /// Chace factors 
    /// </summary>
    public List<int> LowLucks { get; set; }
    public List<int> MedLucks { get; set; }
    public List<int> HiLucks { get; set; }
    /// <summary>
    /// Item features
    /// </summary>
    public List<List<int>> FeatureValues { get; set; }
    public List<List<int>> FeaturePrices { get; set; }
    /// <summary>
    /// Achievement values
    /// </summary>
    public List<AchievementModel> Achievements { get; set; }
    /// <summary>
    /// Item values
    /// </summary>
    public List<GameItem> GameItems { get; set; }
}

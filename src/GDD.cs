using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Game data store: the catalogue read from GameData.json, and the saved player and mechanic data
/// under DataPath.
/// </summary>
public static class GDD
{
    public enum DataType
    {
        Player,
        Mechanic
    }

    public static GameData GameData;
    public static PlayerData PlayerData;
    public static GameSettingsData SettingsData;
    public static GameMech GameMech;
    public static bool IsInitialized;

    public static string DataPath
    {
        get { return Application.persistentDataPath; }
    }

    private static string playerPath
    {
        get { return DataPath + "/player.json"; }
    }

    /// <summary>
    /// Reads the catalogue, makes each missing save file with its first values, loads both, then
    /// brings the player data up to the catalogue.
    /// </summary>
    public static void Initialize()
    {
        GameData = JsonConvert.DeserializeObject<GameData>(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "GameData.json")));
        SettingsData = new GameSettingsData();
        SettingsData.Vibration = true;
        Directory.CreateDirectory(DataPath);

        if (!File.Exists(playerPath))
        {
            PlayerData = new PlayerData();
            PlayerData.Upgrades = new System.Collections.Generic.List<UpgradeData>();
            PlayerData.Upgrades.Add(new UpgradeData { Level = 1, Value = 15, Price = 100 });
            PlayerData.Upgrades.Add(new UpgradeData { Level = 1, Value = 3, Price = 100 });
            PlayerData.Upgrades.Add(new UpgradeData { Level = 1, Value = 100, Price = 100 });
            PlayerData.Coin = 200;
            PlayerData.Level = 1;
            PlayerData.LevelExp = GameData.Experiences[0];
            PlayerData.ExitTime = string.Empty;
            SaveData(DataType.Player);
        }
        GameMechBuilder builder = new GameMechBuilder();
        builder.BuildData();

        PlayerData = JsonConvert.DeserializeObject<PlayerData>(File.ReadAllText(playerPath));
        GameMech = builder.GetData();
        GUM.UPDATE_PLAYERDATASET_WITHOUT_DAMAGE();
        IsInitialized = true;
    }

    public static void SaveData(DataType type)
    {
        if (type == DataType.Player)
        {
            File.WriteAllText(playerPath, JsonConvert.SerializeObject(PlayerData));
        }
        else
        {
            // The same format GameMechBuilder writes and reads.
            using (FileStream file = File.Create(DataPath + "/gmac.dat"))
            {
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(file, GameMech);
            }
        }
    }
}

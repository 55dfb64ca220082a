/*
 * Checks three things about saved data: player and mechanic values come back after a fresh
 * GDD.Initialize, reading gmac.dat throws SerializationException when it holds a
 * BinaryFormatter-written System.Version, and loading an older player save adds the starting items
 * and achievements it lacks.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;

public class DataTests : Play
{
    /// <summary>
    /// Resets every static, points the data folder at this test's own temporary path and loads
    /// data, so a second call acts like a new launch reading what the first one saved.
    /// </summary>
    private void initialize()
    {
        ResetStatics();
        Application.persistentDataPath = DataPath;
        GDD.Initialize();
    }

    [Fact]
    public void SavedDataComesBackFromAFreshInitialize()
    {
        initialize();
        Assert.Equal(string.Empty, GDD.PlayerData.ExitTime);
        GDD.PlayerData.Coin = 1234;
        GDD.PlayerData.Level = 3;
        GDD.PlayerData.Upgrades[1].Value = 7;
        GDD.GameMech.VehicleLevel = 2;
        // Player and mechanic data are written separately, so both kinds are saved before the
        // reload.
        GDD.SaveData(GDD.DataType.Player);
        GDD.SaveData(GDD.DataType.Mechanic);

        initialize();
        Assert.Equal(1234, GDD.PlayerData.Coin);
        Assert.Equal(3, GDD.PlayerData.Level);
        Assert.Equal(7, GDD.PlayerData.Upgrades[1].Value);
        Assert.Equal(2, GDD.GameMech.VehicleLevel);
    }

    [Fact]
    public void TheMechanicFileRefusesATypeFromOutsideTheGame()
    {
        // Writes gmac.dat by hand without starting the game; File.Create needs the folder to exist
        // already.
        Directory.CreateDirectory(DataPath);
        Application.persistentDataPath = DataPath;
        using (FileStream file = File.Create(Path.Combine(DataPath, "gmac.dat")))
        {
            new BinaryFormatter().Serialize(file, new System.Version(1, 2));
        }
        Assert.Throws<SerializationException>(() => new GameMechBuilder().GetData());
    }

    [Fact]
    public void AnOlderSaveGetsTheFreeItemsAndTheAchievementsItLacks()
    {
        initialize();
        GDD.PlayerData.ItemPurchases = new List<int> { 5 };
        // Drops four achievements from index 2 on, as an older save would lack them; the reload
        // must bring back IDs 0 to 5 in order.
        GDD.PlayerData.Achievements.RemoveRange(2, 4);
        GDD.SaveData(GDD.DataType.Player);

        initialize();
        // The owned item 5 stays first, and the items a fresh save owns (0, 1 and 2) are added
        // after it.
        Assert.Equal(new List<int> { 5, 0, 1, 2 }, GDD.PlayerData.ItemPurchases);
        Assert.Equal(new int[] { 0, 1, 2, 3, 4, 5 }, GDD.PlayerData.Achievements.ConvertAll(a => a.ID).ToArray());
    }
}

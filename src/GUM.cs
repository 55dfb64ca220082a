/*
 * Brings the saved player data up to date with the current game data without touching what the
 * player already has. Missing lists are created, the index of every free item is marked as owned,
 * and a fresh achievement record is appended for each game achievement past the end of the
 * player's list. GDD.PlayerData and GDD.GameData must both be loaded before the public method
 * runs.
 */
using System.Collections.Generic;

public class GUM {
    public GUM(){}

    public static void UPDATE_PLAYERDATASET_WITHOUT_DAMAGE () {

        //--------- Player Purchases------------------
        if(GDD.PlayerData.ItemPurchases == null) {
            // Only a brand new purchase list also resets the selection to index 0.
            GDD.PlayerData.SelectedItemIndex = 0;
            GDD.PlayerData.ItemPurchases = new List<int>();
            createPlayerPurchases ();
        }
        else
            createPlayerPurchases();

        //--------- Player Achievements-----------------
		if(GDD.PlayerData.Achievements == null) {
			GDD.PlayerData.Achievements = new List<PlayerAchievement>();
			createPlayerAchievementDataset ();
		} else
			createPlayerAchievementDataset ();
    }

//////////////////////////////////////////////////////////////////////////////////////////////////////
//------------------------ Private Methods and Utils Methods -------------------------------

		//--------- Player Purchase-------------
	private static void createPlayerPurchases() {
		// Purchases are stored as positions in GameItems, and the Contains check keeps repeated
		// calls from adding duplicates.
		for (int i = 0; i < GDD.GameData.GameItems.Count; i++) {
			if (GDD.GameData.GameItems [i].Currency == CurrencyType.Free && !GDD.PlayerData.ItemPurchases.Contains (i))
				GDD.PlayerData.ItemPurchases.Add (i);
		}
	}

	private static void createPlayerAchievementDataset() {
		// Records are matched by position: with 5 game achievements and 3 stored, entries for
		// indices 3 and 4 are added, and a count of zero or less adds none.
		int _newAchievementsCount = GDD.GameData.Achievements.Count - GDD.PlayerData.Achievements.Count;
		int _existingCount = GDD.PlayerData.Achievements.Count;
		for (int i = _existingCount; 
			i < _existingCount + _newAchievementsCount; i++) { 
		
			var _playerAchievement = new PlayerAchievement();
			_playerAchievement.ID = GDD.GameData.Achievements[i].ID;
			_playerAchievement.Score = 0;
			_playerAchievement.IsComplated = false;
			GDD.PlayerData.Achievements.Add (_playerAchievement);
		}
	}
}

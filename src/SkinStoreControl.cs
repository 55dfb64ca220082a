using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The drill skin store: lists the catalogue's items, buys coin items and selects owned ones.
/// </summary>
public class SkinStoreControl : MonoBehaviour
{
    [SerializeField]
    private GameStore store;

    /// <summary>
    /// Loads the catalogue under one heading per currency; the store starts closed.
    /// </summary>
    public void Initialize()
    {
        List<string> titles = new List<string>();
        foreach (GameItem item in GDD.GameData.GameItems)
        {
            string title = item.Currency.ToString().ToUpper();
            if (!titles.Contains(title))
            {
                titles.Add(title);
            }
        }
        store.Initialize(titles);
        store.Load(GDD.GameData.GameItems, GDD.PlayerData.ItemPurchases, GAME.VISUALIZER.ItemSprites, onItem);
        store.Dissmiss();
    }

    /// <summary>
    /// Marks the items owned since the store was loaded.
    /// </summary>
    public void UpdateStoreValues()
    {
        for (int i = 0; i < store.StoreItems.Count; i++)
        {
            if (GDD.PlayerData.ItemPurchases.Contains(GDD.GameData.GameItems[i].ID))
            {
                store.SetPurhchaseItem(i);
            }
        }
    }

    /// <summary>
    /// An owned item is selected; a coin item is bought when the player has the coins.
    /// </summary>
    private void onItem(int index)
    {
        GameItem item = GDD.GameData.GameItems[index];
        if (GDD.PlayerData.ItemPurchases.Contains(item.ID))
        {
            GAME.GAMEMANAGER.SelectItem(index);
        }
        else if (item.Currency == CurrencyType.Coin && GDD.PlayerData.Coin >= item.Price)
        {
            GDD.PlayerData.ItemPurchases.Add(item.ID);
            GAME.ACCOUNT.HandleCoin(-item.Price);
            store.SetPurhchaseItem(index);
        }
    }
}

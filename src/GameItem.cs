/*
 * Serializable store item; GameStore.Load starts a new titled group whenever Currency changes.
 */
using UnityEngine;

[System.Serializable]
public class GameItem
{
    #region Properties
    public int ID { get; set; }

    /// <summary>
    /// Picks this item's icon from the sprite list.
    /// </summary>
    public int UIID { get; set; }

    public int SSID { get; set; }

    public CurrencyType Currency { get; set; }

    public int Price { get; set; }

    public string Name { get; set; }
    public string Desc { get; set; }
    #endregion
}

using QuadaNia;
using QuadaNia.UI.Interactions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's coins, and the drill's energy gauge during a run.
/// </summary>
public class PlayerAccount : MonoBehaviour
{
    [SerializeField]
    private CounterText coinText;
    [SerializeField]
    private Image energyBar;

    private Drill drill;

    /// <summary>
    /// Rows the drill may dig: the depth upgrade's value.
    /// </summary>
    public int MaxDepth
    {
        get { return GDD.PlayerData.Upgrades[1].Value; }
    }

    public void Initialize(Drill drill)
    {
        this.drill = drill;
        RefreshValues();
        ResetValues();
    }

    /// <summary>
    /// Adds the amount (negative to pay), saves, and shows the coins: at once, or counting to them.
    /// </summary>
    public void HandleCoin(long amount, bool instant = false)
    {
        GDD.PlayerData.Coin += amount;
        GDD.SaveData(GDD.DataType.Player);
        if (instant)
        {
            coinText.SetValue(GDD.PlayerData.Coin);
        }
        else
        {
            coinText.CountTo(GDD.PlayerData.Coin);
        }
    }

    public void RefreshValues()
    {
        coinText.SetValue(GDD.PlayerData.Coin);
    }

    /// <summary>
    /// Fills the energy gauge for the next run.
    /// </summary>
    public void ResetValues()
    {
        energyBar.fillAmount = 1f;
    }

    /// <summary>
    /// Saves what the run changed, such as the best depth.
    /// </summary>
    public void GameOver()
    {
        GDD.SaveData(GDD.DataType.Player);
    }

    private void Update()
    {
        if (GameBase.CurrentState == GameState.Game)
        {
            energyBar.fillAmount = drill.Energy / drill.MaxEnergy;
        }
    }
}

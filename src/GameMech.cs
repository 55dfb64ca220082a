/// <summary>
/// Saved mechanic progress: the vehicle owned and the best-spot count.
/// </summary>
[System.Serializable]
public class GameMech
{
    /// <summary>
    /// 1 to 5.
    /// </summary>
    public int VehicleLevel { get; set; }
    public int BestLode { get; set; }
}

/// <summary>
/// Store layout: H fills rows, V fills columns.
/// </summary>
public enum OrderType
{
    H,
    V
}

/// <summary>
/// What a store item costs; items are grouped by it, Free first.
/// </summary>
public enum CurrencyType
{
    Free,
    Coin
}

/// <summary>
/// Value = the points an occasion adds toward the next interstitial.
/// </summary>
public enum AdType
{
    Others = 1
}

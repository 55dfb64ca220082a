/// <summary>
/// Value = index of the pool in the global ParticleLibrary.
/// </summary>
public enum ParticleType
{
    BestHint = 4
}

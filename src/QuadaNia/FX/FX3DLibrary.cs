namespace QuadaNia.FX
{
    /// <summary>
    /// Pools of 3D effects, such as the fragments of a broken block.
    /// </summary>
    public class FX3DLibrary : ParticleLibrary
    {
    }
}

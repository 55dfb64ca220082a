using UnityEngine;

namespace QuadaNia.FX
{
    /// <summary>
    /// Fragments that fly apart, textured like the block they came from.
    /// </summary>
    public class PhysicSpread3DFX : WorkerParticle
    {
        [SerializeField]
        private MeshRenderer fragments;

        public void SetFragmentMatTexture(Texture2D texture)
        {
            fragments.material.mainTexture = texture;
        }
    }
}

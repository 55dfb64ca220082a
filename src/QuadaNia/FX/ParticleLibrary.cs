/*
 * Initialize must run before the indexer, which reads the pools it builds. Each sample gets a pool
 * of poolSize copies, in sample order, so ParticleType values such as BestHint = 4 index it
 * directly.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuadaNia.FX
{
    /// <summary>
    /// One pool per effect sample, indexed as the samples are.
    /// </summary>
    public class ParticleLibrary : MonoBehaviour
    {
        [SerializeField]
        private List<WorkerParticle> samples;
        [SerializeField]
        private int poolSize = 6;

        private List<ParticlePool> pools;

        public ParticlePool this[int index]
        {
            get { return pools[index]; }
        }

        public void Initialize()
        {
            pools = new List<ParticlePool>();
            foreach (WorkerParticle sample in samples)
            {
                pools.Add(new ParticlePool(sample, poolSize));
            }
        }
    }
}

using System.Collections.Generic;
using UnityEngine;

namespace QuadaNia.FX
{
    /// <summary>
    /// Copies of one effect; hands out one that is not playing.
    /// </summary>
    public class ParticlePool
    {
        private List<WorkerParticle> particles = new List<WorkerParticle>();

        public ParticlePool(WorkerParticle sample, int size)
        {
            for (int i = 0; i < size; i++)
            {
                WorkerParticle particle = Object.Instantiate(sample);
                particle.gameObject.SetActive(false);
                particles.Add(particle);
            }
        }

        /// <summary>
        /// A free effect, or null when all are playing.
        /// </summary>
        public WorkerParticle GetAParticle()
        {
            foreach (WorkerParticle particle in particles)
            {
                if (!particle.IsActive)
                {
                    return particle;
                }
            }
            return null;
        }

        public void SetAParticleTo(Vector3 position)
        {
            WorkerParticle particle = GetAParticle();
            if (particle != null)
            {
                particle.transform.position = position;
                particle.SetActive();
            }
        }
    }
}

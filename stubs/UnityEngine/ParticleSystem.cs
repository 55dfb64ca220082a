// Stand-in for UnityEngine.ParticleSystem: keeps whether it plays and its emission rate.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public int PlayCount;
        public float RateOverTime;

        public EmissionModule emission
        {
            get { return new EmissionModule(this); }
        }

        public void Play()
        {
            PlayCount++;
        }

        /// <summary>
        /// Writes through to its particle system, as Unity's module does.
        /// </summary>
        public struct EmissionModule
        {
            private ParticleSystem system;

            internal EmissionModule(ParticleSystem system)
            {
                this.system = system;
            }

            public float rateOverTime
            {
                get { return system.RateOverTime; }
                set { system.RateOverTime = value; }
            }
        }
    }
}

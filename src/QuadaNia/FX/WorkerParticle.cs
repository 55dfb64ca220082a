using UnityEngine;

namespace QuadaNia.FX
{
    /// <summary>
    /// One pooled effect: it plays when set active and goes back to its pool after its life time.
    /// </summary>
    public class WorkerParticle : MonoBehaviour
    {
        public ParticleSystem Particle;
        public bool IsActive;

        [SerializeField]
        private float lifeTime = 1f;
        private float age;

        public void SetActive()
        {
            IsActive = true;
            age = 0f;
            gameObject.SetActive(true);
            Particle.Play();
        }

        private void Update()
        {
            age += Time.deltaTime;
            if (age >= lifeTime)
            {
                IsActive = false;
                gameObject.SetActive(false);
            }
        }
    }
}

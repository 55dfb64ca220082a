/*
 * Shake records the resting position only on the first call, so further calls while shaking keep
 * the same origin. Update then offsets x and y each frame by up to amount either way, and
 * StopShake puts the object back on that origin. Init only clears the flag and moves nothing.
 */
using UnityEngine;

namespace QuadaNia.Actions
{
    /// <summary>
    /// Jitters the object around the place it had when the shake began.
    /// </summary>
    public class Shaker : MonoBehaviour
    {
        [SerializeField]
        private float amount = 0.05f;

        private Vector3 origin;
        private bool isShaking;

        public void Init()
        {
            isShaking = false;
        }

        public void Shake()
        {
            if (!isShaking)
            {
                origin = transform.localPosition;
                isShaking = true;
            }
        }

        public void StopShake()
        {
            if (isShaking)
            {
                isShaking = false;
                transform.localPosition = origin;
            }
        }

        private void Update()
        {
            if (isShaking)
            {
                transform.localPosition = origin + new Vector3(Random.Range(-amount, amount), Random.Range(-amount, amount), 0f);
            }
        }
    }
}

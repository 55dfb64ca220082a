using UnityEngine;

namespace QuadaNia.Actions
{
    /// <summary>
    /// Spins the object about its vertical axis, Amount turns of 30 degrees a second.
    /// </summary>
    public class Rotator : MonoBehaviour
    {
        public float Amount;

        private void Update()
        {
            Vector3 angles = transform.localEulerAngles;
            angles.y = (angles.y + Amount * 30f * Time.deltaTime) % 360f;
            transform.localEulerAngles = angles;
        }
    }
}

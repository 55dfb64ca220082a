// Stand-in for UnityEngine.RaycastHit.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider;
        public float distance;

        /// <summary>
        /// Unity returns an attached rigidbody's transform first; this stub uses only the
        /// collider's.
        /// </summary>
        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }
    }
}

// Stand-in for Unity's box collider: an axis-aligned box around the object's position.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public Vector3 size = Vector3.one;

        internal bool Live
        {
            get { return enabled && gameObject.activeInHierarchy && !gameObject.Removed; }
        }

        /// <summary>
        /// Ignores rotation and scale, which Unity's box collider follows.
        /// </summary>
        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position;
            return System.Math.Abs(d.x) < (size.x + other.size.x) / 2
                && System.Math.Abs(d.y) < (size.y + other.size.y) / 2
                && System.Math.Abs(d.z) < (size.z + other.size.z) / 2;
        }
    }
}

// Stand-in for UnityEngine.Physics: trigger enters between box colliders, and raycasts by layer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        private static HashSet<long> touching = new HashSet<long>();

        /// <summary>
        /// Sends OnTriggerEnter to the behaviours of both objects when two colliders start to
        /// overlap; only pairs where one side has an OnTriggerEnter are looked at.
        /// </summary>
        internal static void Step()
        {
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject go in GameObject.All)
            {
                Collider c = go.GetComponent<Collider>();
                if (c != null && c.Live)
                {
                    colliders.Add(c);
                }
            }
            HashSet<long> now = new HashSet<long>();
            foreach (Collider a in colliders.ToArray())
            {
                if (!receives(a.gameObject))
                {
                    continue;
                }
                foreach (Collider b in colliders)
                {
                    long key = Math.Min(a.id, b.id) * 100000000L + Math.Max(a.id, b.id);
                    // Any two overlapping live colliders count here, while Unity sends
                    // OnTriggerEnter only when one of them is a trigger and a rigidbody is
                    // involved.
                    if (a == b || !a.Live || !b.Live || !a.Overlaps(b) || !now.Add(key) || touching.Contains(key))
                    {
                        continue;
                    }
                    foreach (MonoBehaviour m in a.gameObject.GetComponents<MonoBehaviour>())
                    {
                        PlayerLoop.Send(m, "OnTriggerEnter", b);
                    }
                    foreach (MonoBehaviour m in b.gameObject.GetComponents<MonoBehaviour>())
                    {
                        PlayerLoop.Send(m, "OnTriggerEnter", a);
                    }
                }
            }
            touching = now;
        }

        private static bool receives(GameObject go)
        {
            foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>())
            {
                if (PlayerLoop.Find(m.GetType(), "OnTriggerEnter") != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the nearest live collider of the given layers that the ray enters within
        /// maxDistance.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            foreach (GameObject go in GameObject.All)
            {
                Collider c = go.GetComponent<Collider>();
                if (c == null || !c.Live || ((1 << go.layer) & layerMask) == 0)
                {
                    continue;
                }
                // near starts at 0, so a ray whose origin lies inside a box hits it at distance 0;
                // Unity's Raycast does not report colliders that contain its origin.
                float near = 0f;
                float far = best;
                Vector3 center = c.transform.position;
                float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
                float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] lo = { center.x - c.size.x / 2, center.y - c.size.y / 2, center.z - c.size.z / 2 };
                float[] hi = { center.x + c.size.x / 2, center.y + c.size.y / 2, center.z + c.size.z / 2 };
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (d[i] == 0f)
                    {
                        if (o[i] < lo[i] || o[i] > hi[i]) { far = -1f; }
                        continue;
                    }
                    float t1 = (lo[i] - o[i]) / d[i];
                    float t2 = (hi[i] - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far)
                {
                    best = near;
                    hitInfo.collider = c;
                    hitInfo.distance = near;
                }
            }
            return hitInfo.collider != null;
        }
    }
}

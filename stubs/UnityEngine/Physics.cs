// Stand-in for Unity's Physics, on axis-aligned boxes only: the host (Unity) does not run here.
using System;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        internal static BoxCollider[] Colliders()
        {
            return Object.FindObjectsOfType<BoxCollider>().Where(c => c.enabled).ToArray();
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Colliders().Where(c => Vector3.Distance(position, Clamp(position, c.min, c.max)) <= radius).ToArray();
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            RaycastHit hit;
            return Raycast(origin, direction, out hit, maxDistance);
        }

        /// <summary>
        /// The nearest hit within maxDistance; a collider holding the origin is not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            var dir = direction.normalized;
            float nearest = maxDistance;
            foreach (var c in Colliders())
            {
                Vector3 min = c.min, max = c.max;
                if (Clamp(origin, min, max) == origin)
                    continue;
                float enter = 0, exit = float.MaxValue;
                var o = new[] { origin.x, origin.y, origin.z };
                var d = new[] { dir.x, dir.y, dir.z };
                var lo = new[] { min.x, min.y, min.z };
                var hi = new[] { max.x, max.y, max.z };
                for (int i = 0; i < 3; i++)
                {
                    if (Math.Abs(d[i]) < 1E-06f)
                    {
                        if (o[i] < lo[i] || o[i] > hi[i])
                            exit = -1;
                        continue;
                    }
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter <= exit && enter <= nearest)
                {
                    nearest = enter;
                    hitInfo.point = origin + dir * enter;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }

        static Vector3 Clamp(Vector3 p, Vector3 min, Vector3 max)
        {
            return new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z));
        }
    }
}

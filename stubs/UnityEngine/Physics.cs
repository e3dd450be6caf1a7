// Stand-in for the Unity engine (not Unity itself): plain physics with axis-aligned boxes, enough for
// triggers, ray casts, character controllers standing on solid boxes and bodies moving by velocity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal virtual Vector3 boxCenter { get { return Vector3.zero; } }
        internal virtual Vector3 boxSize { get { return Vector3.zero; } }
        internal Vector3 min { get { return transform.position + boxCenter - boxSize / 2; } }
        internal Vector3 max { get { return transform.position + boxCenter + boxSize / 2; } }

        internal bool Overlaps(Collider o)
        {
            Vector3 a = min, b = max, c = o.min, d = o.max;
            return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
        }

        internal bool Holds(Vector3 p)
        {
            Vector3 a = min, b = max;
            return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        internal override Vector3 boxCenter { get { return center; } }
        internal override Vector3 boxSize { get { return size; } }
    }

    public class CharacterController : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2;
        internal override Vector3 boxCenter { get { return center; } }
        internal override Vector3 boxSize { get { return new Vector3(radius * 2, height, radius * 2); } }

        /// <summary>Moves the transform; a downward move stops on the top of a solid box below.</summary>
        public void Move(Vector3 motion)
        {
            // Sideways and upward moves pass through solid boxes in this stub, unlike Unity's
            // CharacterController, which stops against colliders in every direction and returns
            // CollisionFlags.
            float bottom = min.y;
            transform.position += motion;
            if (motion.y >= 0) return;
            foreach (Collider c in Engine.Live<Collider>())
            {
                if (c == this || c.isTrigger || !c.enabled || c.max.y > bottom + 1e-3f) continue;
                Vector3 a = min, b = max, cmin = c.min, cmax = c.max;
                bool above = a.x < cmax.x && cmin.x < b.x && a.z < cmax.z && cmin.z < b.z;
                if (above && a.y < cmax.y) transform.position += new Vector3(0, cmax.y - a.y, 0);
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        /// <summary>The nearest box the ray hits within maxDistance, skipping boxes that hold its origin.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Engine.Live<Collider>())
            {
                if (!c.enabled || c.Holds(ray.origin)) continue;
                float d = Entry(ray, c.min, c.max);
                if (d <= maxDistance && d < hit.distance) hit = new RaycastHit { collider = c, distance = d };
            }
            return hit.collider != null;
        }

        static float Entry(Ray ray, Vector3 min, Vector3 max)
        {
            float near = 0, far = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return float.MaxValue;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : float.MaxValue;
        }

        /// <summary>Sends OnTriggerEnter and OnTriggerExit to both objects when a pair with a trigger starts or stops touching.</summary>
        internal static void SendTriggers(HashSet<Tuple<Collider, Collider>> touching)
        {
            // Any overlapping pair with a trigger gets the messages in this stub, with no
            // Rigidbody needed, unlike Unity, which sends trigger messages only when one of the
            // two has a Rigidbody or CharacterController.
            Collider[] all = Engine.Live<Collider>().Where(c => c.enabled).ToArray();
            HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                    if ((all[i].isTrigger || all[j].isTrigger) && all[i].gameObject != all[j].gameObject && all[i].Overlaps(all[j]))
                        now.Add(Tuple.Create(all[i], all[j]));
            foreach (var pair in now.Where(p => !touching.Contains(p)).ToArray()) Tell(pair, "OnTriggerEnter");
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToArray()) Tell(pair, "OnTriggerExit");
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Tell(Tuple<Collider, Collider> pair, string message)
        {
            if (pair.Item1) pair.Item1.gameObject.SendMessage(message, pair.Item2);
            if (pair.Item2) pair.Item2.gameObject.SendMessage(message, pair.Item1);
        }
    }
}

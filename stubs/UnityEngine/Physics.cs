// Part of the plain stand-in of the Unity engine API used by the game's scripts: box colliders, triggers, overlap and ray queries.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        internal virtual void Box(out Vector3 min, out Vector3 max)
        {
            min = max = transform.position;
        }

        internal bool Live => !destroyed && enabled && go.activeInHierarchy;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;

        // Placed by the transform's position and scale, not turned.
        internal override void Box(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.lossyScale;
            Vector3 c = transform.position + Vector3.Scale(s, center);
            Vector3 h = Vector3.Scale(s, size) * 0.5f;
            h = new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z));
            min = c - h;
            max = c + h;
        }
    }

    public struct LayerMask
    {
        public int value { get; set; }
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int intVal) { return new LayerMask { value = intVal }; }
    }

    public struct Ray
    {
        public Vector3 origin { get; set; }
        public Vector3 direction { get; set; }

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        static Dictionary<long, (Collider a, Collider b)> pairs = new Dictionary<long, (Collider, Collider)>();

        static List<Collider> All(int mask)
        {
            return Host.objects.Where(g => g.activeInHierarchy && (mask & (1 << g.layer)) != 0)
                .SelectMany(g => g.comps.OfType<Collider>()).Where(c => c.enabled).ToList();
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1)
        {
            return All(layerMask).Where(c =>
            {
                c.Box(out Vector3 min, out Vector3 max);
                Vector3 d = new Vector3(Math.Clamp(position.x, min.x, max.x), Math.Clamp(position.y, min.y, max.y), Math.Clamp(position.z, min.z, max.z)) - position;
                return d.x * d.x + d.y * d.y + d.z * d.z <= radius * radius;
            }).ToArray();
        }

        /// <summary>
        /// The default mask of -1 hits every layer. Unity's default leaves out the Ignore Raycast
        /// layer.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        }

        // The nearest box in front; boxes the ray starts inside are not hit, as in Unity.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1)
        {
            hitInfo = default(RaycastHit);
            Vector3 d = direction.normalized;
            float best = maxDistance;
            if (d == Vector3.zero) return false;
            foreach (Collider c in All(layerMask))
            {
                c.Box(out Vector3 min, out Vector3 max);
                float t0 = float.NegativeInfinity, t1 = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    float o = At(origin, i), v = At(d, i), lo = At(min, i), hi = At(max, i);
                    if (Math.Abs(v) < 1e-9f)
                    {
                        if (o < lo || o > hi) t0 = float.PositiveInfinity;
                        continue;
                    }
                    float a = (lo - o) / v, b = (hi - o) / v;
                    t0 = Math.Max(t0, Math.Min(a, b));
                    t1 = Math.Min(t1, Math.Max(a, b));
                }
                if (t0 <= t1 && t0 >= 0f && t0 <= best)
                {
                    best = t0;
                    hitInfo = new RaycastHit { collider = c };
                }
            }
            return hitInfo.collider != null;
        }

        static float At(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }

        static bool Overlap(Collider a, Collider b)
        {
            a.Box(out Vector3 amin, out Vector3 amax);
            b.Box(out Vector3 bmin, out Vector3 bmax);
            return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
        }

        // Colliders of one object, or of an object and its parents, are one body and do not trigger each other.
        static bool OneBody(Collider a, Collider b)
        {
            for (Transform t = a.transform; t != null; t = t.parentT) if (t == b.transform) return true;
            for (Transform t = b.transform; t != null; t = t.parentT) if (t == a.transform) return true;
            return false;
        }

        /// <summary>
        /// Any overlapping pair with a trigger side fires here. Unity also needs a Rigidbody on one
        /// of the two and applies the layer collision matrix.
        /// </summary>
        internal static void Step()
        {
            List<Collider> cs = All(-1);
            var now = new Dictionary<long, (Collider a, Collider b)>();
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                {
                    Collider a = cs[i], b = cs[j];
                    if ((a.isTrigger || b.isTrigger) && !OneBody(a, b) && Overlap(a, b))
                        now[((long)Math.Min(a.id, b.id) << 32) | (uint)Math.Max(a.id, b.id)] = (a, b);
                }
            var old = pairs;
            pairs = now;
            foreach (var p in now.ToList())
                if (!old.ContainsKey(p.Key))
                {
                    if (p.Value.a.Live && p.Value.b.Live) Send(p.Value.a, p.Value.b, "OnTriggerEnter");
                    if (!p.Value.a.Live || !p.Value.b.Live) pairs.Remove(p.Key);
                }
            // A pair ended because a side went off (disabled, inactive, destroyed) sends nothing.
            foreach (var p in old)
                if (!now.ContainsKey(p.Key) && p.Value.a.Live && p.Value.b.Live) Send(p.Value.a, p.Value.b, "OnTriggerExit");
        }

        static void Send(Collider a, Collider b, string message)
        {
            Host.Trigger(a, message, b);
            if (a.Live && b.Live) Host.Trigger(b, message, a);
        }

        internal static void Reset() { pairs.Clear(); }
    }
}

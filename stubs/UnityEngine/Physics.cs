// Stand-in for the Unity engine (UnityEngine.Physics, LayerMask, colliders, rigidbodies: state only, no simulation).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
    }

    public static class Physics
    {
        const int DefaultRaycastLayers = ~(1 << 2);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers); }

        // The nearest enabled BoxCollider on an active object that the ray meets (world box from
        // centre, size and lossy scale; rotation ignored).
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            foreach (Component c in Host.comps)
            {
                BoxCollider box = c as BoxCollider;
                if (box == null || box.destroyed || !box.en || !box.go.activeInHierarchy || (layerMask & (1 << box.go.layer)) == 0) continue;
                Vector3 s = box.transform.lossyScale, half = Vector3.Scale(box.size, s) * 0.5f;
                Vector3 centre = box.transform.position + Vector3.Scale(box.center, s);
                float d;
                // A ray that starts inside a box hits it at distance 0, at the origin; Unity's
                // Raycast does not report colliders that contain the ray's origin.
                if (Hit(ray, centre - Abs(half), centre + Abs(half), out d) && d <= best)
                {
                    best = d;
                    hitInfo = new RaycastHit { collider = box, point = ray.origin + ray.direction * d };
                }
            }
            return hitInfo.collider != null;
        }

        static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }

        // Slab test; d is the distance to the entry point (0 when the ray starts inside).
        static bool Hit(Ray r, Vector3 min, Vector3 max, out float d)
        {
            float near = 0f, far = float.PositiveInfinity;
            float[] o = { r.origin.x, r.origin.y, r.origin.z }, dir = { r.direction.x, r.direction.y, r.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            d = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dir[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
                float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return false;
            }
            d = near;
            return true;
        }
    }

    public struct LayerMask
    {
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };
        internal static readonly Dictionary<string, int> userLayers = new Dictionary<string, int>();

        // Built-in names, and each other name gets the next free user layer from 8 on.
        public static int NameToLayer(string layerName)
        {
            int i = Array.IndexOf(builtIn, layerName);
            if (i >= 0) return i;
            int l;
            // Unity returns -1 for an undefined name; here each one gets a layer, the first
            // unknown name 8 and the next 9.
            if (!userLayers.TryGetValue(layerName, out l)) userLayers[layerName] = l = 8 + userLayers.Count;
            return l;
        }
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class Collider2D : Behaviour { }

    public class CircleCollider2D : Collider2D { }

    // Host side (stand-in only): the host delivers OnCollisionEnter2D by SendMessage with one of these.
    public class Collision2D
    {
        public Collision2D(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Rigidbody : Component
    {
        // Host side (stand-in only): the velocity the forces gave.
        public Vector3 velocity { get; private set; }
        const float Mass = 1f;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            // Velocity changes at once, with mass fixed at 1 and Time.deltaTime; Unity applies
            // forces in its next physics step, using the body's mass.
            velocity += mode == ForceMode.Impulse || mode == ForceMode.VelocityChange ? force / Mass : force * Time.deltaTime / Mass;
        }

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 away = transform.position - explosionPosition;
            // Full force anywhere in the radius, none at radius 0; Unity's force falls off
            // linearly with distance, and radius 0 reaches any distance.
            if (away.magnitude <= explosionRadius) velocity += away.normalized * explosionForce * Time.deltaTime / Mass;
        }
    }

    public class Rigidbody2D : Component
    {
        Vector2 velocity;
        public bool isKinematic;
        public float gravityScale = 1f;

        public void AddForce(Vector2 force) { if (!isKinematic) velocity += force * Time.deltaTime; }
    }
}

// Stand-in for the Unity engine: box colliders, rigidbodies, rays, collisions and an orthographic camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    /// <summary>An axis-aligned box of size x localScale, centred on its object.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal Vector3 Min => transform.position - Vector3.Scale(size, transform.localScale) / 2;
        internal Vector3 Max => transform.position + Vector3.Scale(size, transform.localScale) / 2;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public class Collision
    {
        public Collider collider;
    }

    public static class Physics
    {
        internal static HashSet<(BoxCollider, BoxCollider)> touching = new();

        static List<BoxCollider> Colliders() =>
            Host.Live().SelectMany(g => g.components.OfType<BoxCollider>()).Where(c => c.enabled).ToList();

        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity);

        /// <summary>The nearest collider along the ray; one the ray starts inside is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            direction = direction.normalized;
            foreach (var c in Colliders())
            {
                Vector3 min = c.Min, max = c.Max;
                float near = 0, far = maxDistance;
                bool inside = true;
                for (int a = 0; a < 3; a++)
                {
                    inside &= min[a] <= origin[a] && origin[a] <= max[a];
                    if (Math.Abs(direction[a]) < 1e-9f)
                    {
                        if (origin[a] < min[a] || origin[a] > max[a]) far = -1;
                        continue;
                    }
                    float t1 = (min[a] - origin[a]) / direction[a], t2 = (max[a] - origin[a]) / direction[a];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (!inside && near <= far && (hit.collider == null || near < hit.distance))
                    hit = new RaycastHit { collider = c, point = origin + direction * near, distance = near };
            }
            return hit.collider != null;
        }

        /// <summary>Moves rigidbodies by their velocity, then sends OnCollisionEnter for each pair that starts to overlap.</summary>
        internal static void Step(float deltaTime)
        {
            // Bodies move only by their velocity in this stub; in Unity, non-kinematic bodies that
            // use gravity also fall.
            foreach (var body in Host.Live().Select(g => g.GetComponent<Rigidbody>()).Where(b => b != null && !b.isKinematic))
                body.transform.position += body.velocity * deltaTime;
            var colliders = Colliders();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider a = colliders[i], b = colliders[j];
                    // Any Rigidbody on either collider, kinematic or not, lets a pair collide
                    // here. In Unity, a kinematic body against another kinematic body or a static
                    // collider sends no OnCollisionEnter.
                    if ((a.GetComponent<Rigidbody>() ?? b.GetComponent<Rigidbody>()) == null || Root(a) == Root(b) || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Hit(a.gameObject, b);
                    Hit(b.gameObject, a);
                }
            touching = now;
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            for (int i = 0; i < 3; i++)
                if (a.Min[i] > b.Max[i] || b.Min[i] > a.Max[i]) return false;
            return true;
        }

        static Transform Root(Component c)
        {
            var t = c.transform;
            while (t.parent != null) t = t.parent;
            return t;
        }

        static void Hit(GameObject target, Collider other)
        {
            foreach (var script in target.components.OfType<MonoBehaviour>().ToList())
                Host.Call(script, "OnCollisionEnter", new Collision { collider = other });
        }
    }

    /// <summary>An orthographic view of orthographicSize half-height, looking along its forward.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5, fieldOfView = 60;
        public Rect rect = new(0, 0, 1, 1);

        public static Camera main => Host.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        float HalfWidth => orthographicSize * Screen.width / Screen.height;

        /// <summary>
        /// The ray always uses an orthographic projection over the whole screen, ignoring
        /// fieldOfView and rect. Unity uses a perspective projection unless the camera is set
        /// orthographic, and maps the point through the camera's viewport rect.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p) => new(transform.position + transform.rotation *
            new Vector3((p.x / Screen.width * 2 - 1) * HalfWidth, (p.y / Screen.height * 2 - 1) * orthographicSize), transform.forward);

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3((local.x / HalfWidth + 1) / 2 * Screen.width, (local.y / orthographicSize + 1) / 2 * Screen.height, local.z);
        }
    }
}

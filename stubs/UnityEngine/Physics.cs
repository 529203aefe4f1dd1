// Stand-in for the Unity engine's physics, camera and rendering: sphere colliders with trigger
// messages, Raycast, a perspective camera about the vertical axis, and renderer visibility.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's physics, camera and rendering with spheres only. A base Collider has radius
    /// zero. Hits, trigger overlaps and visibility are computed by checks over the live objects,
    /// and the camera turns about the vertical axis alone.
    /// </summary>
    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
        internal virtual float Radius { get { return 0f; } }
        internal virtual Vector3 Center { get { return transform.position; } }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        internal override float Radius { get { return radius; } }
        internal override Vector3 Center { get { return transform.position + transform.rotation * center; } }
    }

    public class Rigidbody : Component
    {
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public void MovePosition(Vector3 position) { transform.position = position; }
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

    public static class LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "PickUpItem" };
        public static int NameToLayer(string name) { return Array.IndexOf(names, name); }
    }

    public static class Physics
    {
        static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
        internal static Dictionary<Renderer, bool> visible = new Dictionary<Renderer, bool>();

        static IEnumerable<T> Active<T>() where T : Component
        {
            foreach (GameObject go in Engine.Live().ToArray())
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (T c in go.components.OfType<T>()) yield return c;
        }

        static bool HasBody(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parent) if (t.GetComponent<Rigidbody>() != null) return true;
            return false;
        }

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit();
            float best = float.MaxValue;
            foreach (Collider c in Active<Collider>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Vector3 oc = ray.origin - c.Center;
                float b = Vector3.Dot(oc, ray.direction), q = Vector3.Dot(oc, oc) - c.Radius * c.Radius;
                if (q <= 0f) continue;
                float disc = b * b - q;
                if (disc < 0f) continue;
                float t = -b - (float)Math.Sqrt(disc);
                if (t < 0f || t > maxDistance || t >= best) continue;
                best = t;
                hit = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
            }
            return best < float.MaxValue;
        }

        internal static void Clear() { touching.Clear(); visible.Clear(); }

        internal static void Triggers(Action<GameObject, string, object> send)
        {
            Collider[] all = Active<Collider>().Where(c => c.enabled).ToArray();
            var now = new HashSet<Tuple<Collider, Collider>>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !(HasBody(a.gameObject) || HasBody(b.gameObject))) continue;
                    if (Vector3.Distance(a.Center, b.Center) < a.Radius + b.Radius) now.Add(Tuple.Create(a, b));
                }
            foreach (var p in now.Where(p => !touching.Contains(p)).ToArray())
            {
                if (p.Item1.destroyed || p.Item2.destroyed) continue;
                send(p.Item1.gameObject, "OnTriggerEnter", p.Item2);
                send(p.Item2.gameObject, "OnTriggerEnter", p.Item1);
            }
            foreach (var p in touching.Where(p => !now.Contains(p)).ToArray())
            {
                if (p.Item1.destroyed || p.Item2.destroyed || !p.Item1.gameObject.activeInHierarchy || !p.Item2.gameObject.activeInHierarchy) continue;
                send(p.Item1.gameObject, "OnTriggerExit", p.Item2);
                send(p.Item2.gameObject, "OnTriggerExit", p.Item1);
            }
            touching = now;
        }

        internal static void Visibility(Action<GameObject, string, object> send)
        {
            // A renderer counts as seen when its pivot point falls inside the fixed screen at a
            // depth between 0.3 and 1000 from the main camera. Unity instead tests the renderer's
            // bounds against every camera.
            Camera cam = Camera.main;
            foreach (Renderer r in Active<Renderer>().ToArray())
            {
                bool seen = false;
                if (cam != null && r.enabled)
                {
                    Vector3 s = cam.WorldToScreenPoint(r.transform.position);
                    seen = s.z > 0.3f && s.z < 1000f && s.x >= 0 && s.x <= Screen.width && s.y >= 0 && s.y <= Screen.height;
                }
                bool was;
                visible.TryGetValue(r, out was);
                if (seen == was) continue;
                visible[r] = seen;
                send(r.gameObject, seen ? "OnBecameVisible" : "OnBecameInvisible", null);
            }
            foreach (Renderer r in visible.Keys.Where(k => k.destroyed).ToArray()) visible.Remove(r);
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public static Camera main
        {
            get
            {
                // The Camera's enabled flag is not checked here, while Unity takes the first
                // enabled camera tagged MainCamera.
                foreach (GameObject go in Engine.Live())
                    if (go.activeInHierarchy && go.tag == "MainCamera" && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
                return null;
            }
        }

        float TanHalf { get { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }
        float Aspect { get { return (float)Screen.width / Screen.height; } }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float nx = position.x / Screen.width * 2f - 1f, ny = position.y / Screen.height * 2f - 1f;
            Vector3 local = new Vector3(nx * TanHalf * Aspect, ny * TanHalf, 1f);
            // The ray starts at the camera's position, while Unity starts it on the near clipping
            // plane.
            return new Ray(transform.position, transform.rotation * local);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            if (Mathf.Abs(local.z) < 1e-5f) local.z = 1e-5f;
            float sx = (local.x / (local.z * TanHalf * Aspect) + 1f) / 2f * Screen.width;
            float sy = (local.y / (local.z * TanHalf) + 1f) / 2f * Screen.height;
            return new Vector3(sx, sy, local.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Light : Behaviour { }
    public class Sprite : Object { }
    public class AudioClip : Object { }
}

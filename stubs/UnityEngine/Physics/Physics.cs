// Stand-in for the engine (UnityEngine): physics queries and contacts. No simulation: each enabled collider of an
// active object stands as a sphere around its object, and contacts come from the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }

    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class ControllerColliderHit
    {
        public Collider collider;
        public Vector3 moveDirection;
    }

    public static class Physics
    {
        const int DefaultRaycastLayers = ~4;
        static readonly List<KeyValuePair<Collider, Collider>> ignored = new List<KeyValuePair<Collider, Collider>>();
        static readonly List<KeyValuePair<GameObject, GameObject>> staying = new List<KeyValuePair<GameObject, GameObject>>();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit[] hits = Query(origin, direction, 0f, maxDistance, layerMask);
            hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
            return hits.Length > 0;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        }

        /// <summary>
        /// Hits come sorted nearest first here, while Unity's RaycastAll does not promise any
        /// order.
        /// </summary>
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return Query(origin, direction, 0f, maxDistance, layerMask);
        }

        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit[] hits = Query(origin, direction, radius, maxDistance, layerMask);
            hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
            return hits.Length > 0;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = ~0)
        {
            var found = new List<KeyValuePair<float, Collider>>();
            foreach (Collider c in Colliders(layerMask))
            {
                Vector3 centre; float r;
                Sphere(c, out centre, out r);
                float d = (centre - position).magnitude;
                if (d <= r + radius) found.Add(new KeyValuePair<float, Collider>(d, c));
            }
            found.Sort((a, b) => a.Key.CompareTo(b.Key));
            return found.ConvertAll(p => p.Value).ToArray();
        }

        /// <summary>
        /// A pair can only be added here, never removed, while Unity's IgnoreCollision takes a
        /// third argument that can make the pair collide again.
        /// </summary>
        public static void IgnoreCollision(Collider collider1, Collider collider2)
        {
            ignored.Add(new KeyValuePair<Collider, Collider>(collider1, collider2));
        }

        // The host's touch/leave: a contact between the colliders of a and b, delivered to both sides (both enabled).
        public static void Contact(GameObject a, GameObject b, bool begin)
        {
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            if (ca == null || cb == null) { Debug.LogWarning("[Physics] no collider on " + (ca == null ? a.name : b.name)); return; }
            if (!ca.enabled || !cb.enabled || !a.activeInHierarchy || !b.activeInHierarchy) return;  // a disabled collider or an inactive object touches nothing
            foreach (var pair in ignored)
                if (pair.Key != null && pair.Value != null && (pair.Key.gameObject == a && pair.Value.gameObject == b || pair.Key.gameObject == b && pair.Value.gameObject == a)) return;
            // This stub never checks for a Rigidbody, while Unity sends trigger and collision
            // messages only when a Rigidbody takes part in the contact.
            if (ca.isTrigger || cb.isTrigger)
            {
                staying.RemoveAll(p => p.Key == a && p.Value == b || p.Key == b && p.Value == a);
                if (begin) staying.Add(new KeyValuePair<GameObject, GameObject>(a, b));
                string message = begin ? "OnTriggerEnter" : "OnTriggerExit";
                a.SendMessage(message, cb, SendMessageOptions.DontRequireReceiver);
                b.SendMessage(message, ca, SendMessageOptions.DontRequireReceiver);
                return;
            }
            string name = begin ? "OnCollisionEnter" : "OnCollisionExit";
            a.SendMessage(name, Touching(ca, cb), SendMessageOptions.DontRequireReceiver);
            b.SendMessage(name, Touching(cb, ca), SendMessageOptions.DontRequireReceiver);
            if (!begin) return;
            // This stub sends OnControllerColliderHit once, when a non-trigger contact begins,
            // while Unity sends it while CharacterController.Move runs.
            ControllerHit(ca, cb);
            ControllerHit(cb, ca);
        }

        // Each physics step: OnTriggerStay to both sides of every trigger contact that began and has not ended.
        internal static void Stay()
        {
            staying.RemoveAll(p => !p.Key || !p.Value);
            foreach (var p in staying.ToArray())
            {
                Collider ca = p.Key.GetComponent<Collider>(), cb = p.Value.GetComponent<Collider>();
                if (ca == null || cb == null || !ca.enabled || !cb.enabled || !(ca.isTrigger || cb.isTrigger)) continue;
                if (!p.Key.activeInHierarchy || !p.Value.activeInHierarchy) continue;
                p.Key.SendMessage("OnTriggerStay", cb, SendMessageOptions.DontRequireReceiver);
                p.Value.SendMessage("OnTriggerStay", ca, SendMessageOptions.DontRequireReceiver);
            }
        }

        // what self sees of other: other's collider, the contact on other's surface facing self
        static Collision Touching(Collider self, Collider other)
        {
            Vector3 cs, co; float rs, ro;
            Sphere(self, out cs, out rs);
            Sphere(other, out co, out ro);
            Vector3 normal = (cs - co).normalized;
            return new Collision
            {
                collider = other,
                contacts = new[] { new ContactPoint { point = co + normal * ro, normal = normal } }
            };
        }

        static void ControllerHit(Collider self, Collider other)
        {
            var controller = self.GetComponent<CharacterController>();
            if (controller == null) return;
            Collision seen = Touching(self, other);
            self.gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit
            {
                collider = other, moveDirection = -seen.contacts[0].normal
            }, SendMessageOptions.DontRequireReceiver);
        }

        static IEnumerable<Collider> Colliders(int layerMask)
        {
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
                if (c.enabled && c.gameObject.activeInHierarchy && (layerMask & (1 << c.gameObject.layer)) != 0) yield return c;
        }

        static void Sphere(Collider c, out Vector3 centre, out float radius)
        {
            float scale = 1f;
            for (Transform t = c.transform; t != null; t = t.parent)
                scale *= Math.Max(Math.Abs(t.localScale.x), Math.Max(Math.Abs(t.localScale.y), Math.Abs(t.localScale.z)));
            centre = c.transform.position + c.transform.rotation * (c.Centre * scale);
            radius = c.Radius * scale;
        }

        static RaycastHit[] Query(Vector3 origin, Vector3 direction, float radius, float maxDistance, int layerMask)
        {
            var hits = new List<RaycastHit>();
            foreach (Collider c in Colliders(layerMask))
            {
                RaycastHit hit;
                if (Cast(c, origin, direction, radius, maxDistance, out hit)) hits.Add(hit);
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        // a ray (or a sphere of the given radius) swept from origin along direction against c's sphere;
        // like the engine, a collider that already holds the origin is not hit
        internal static bool Cast(Collider c, Vector3 origin, Vector3 direction, float radius, float maxDistance, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Vector3 centre; float r;
            Sphere(c, out centre, out r);
            Vector3 d = direction.normalized, m = origin - centre;
            float reach = r + radius, b = Vector3.Dot(m, d), q = Vector3.Dot(m, m) - reach * reach;
            if (q <= 0f || b > 0f) return false;
            float disc = b * b - q;
            if (disc < 0f) return false;
            float t = -b - (float)Math.Sqrt(disc);
            if (t > maxDistance) return false;
            Vector3 normal = (origin + d * t - centre).normalized;
            hit.collider = c; hit.distance = t; hit.point = centre + normal * r;
            return true;
        }
    }
}

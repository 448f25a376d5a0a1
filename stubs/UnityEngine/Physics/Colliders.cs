// Stand-in for the engine (UnityEngine): colliders and the character controller (no simulation)
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

        // the sphere that stands for this collider in the physics queries, before scaling
        internal virtual Vector3 Centre { get { return Vector3.zero; } }
        internal virtual float Radius { get { return 0.5f; } }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Physics.Cast(this, ray.origin, ray.direction, 0f, maxDistance, out hitInfo);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1f, 1f, 1f);
        internal override Vector3 Centre { get { return center; } }
        /// <summary>
        /// A box is queried as the sphere whose radius is half its largest side (0.5 for the
        /// default 1x1x1), so its corners stick out of that sphere; Unity tests the box itself.
        /// </summary>
        internal override float Radius { get { return Math.Max(Math.Abs(size.x), Math.Max(Math.Abs(size.y), Math.Abs(size.z))) / 2f; } }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        internal override Vector3 Centre { get { return center; } }
        internal override float Radius { get { return radius; } }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
        internal override Vector3 Centre { get { return center; } }
        internal override float Radius { get { return Math.Max(radius, height / 2f); } }
    }

    public class TerrainCollider : Collider { }

    public class WheelCollider : Collider
    {
        public float motorTorque;
        public float brakeTorque;
        public float steerAngle;
        /// <summary>
        /// This stub always reports 0, while Unity's WheelCollider reports how fast the wheel
        /// turns.
        /// </summary>
        public float rpm { get { return 0f; } }
    }

    public class CharacterController : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
        internal override Vector3 Centre { get { return center; } }
        internal override float Radius { get { return Math.Max(radius, height / 2f); } }
        // no falling here: the controller stands on the ground
        public bool isGrounded { get { return true; } }
    }
}

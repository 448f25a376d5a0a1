// Stand-in for the engine (UnityEngine): Plane, a normal and its distance from the origin
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Plane
    {
        public Vector3 normal;
        public float distance;

        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            normal = inNormal.normalized;
            distance = -Vector3.Dot(normal, inPoint);
        }

        public bool Raycast(Ray ray, out float enter)
        {
            float along = Vector3.Dot(ray.direction, normal);
            float toPlane = -Vector3.Dot(ray.origin, normal) - distance;
            if (Math.Abs(along) < 1e-6f) { enter = 0f; return false; }
            enter = toPlane / along;
            return enter > 0f;
        }
    }
}

// Stand-in for the engine (UnityEngine): cameras with real perspective projection on the 1280x720 screen, and the screen
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// The near plane is fixed at 0.3, which is Unity's default, while Unity lets it be set
        /// through nearClipPlane.
        /// </summary>
        const float near = 0.3f;
        public float fieldOfView = 60f;
        public float far = 1000f;

        public static Camera main
        {
            get
            {
                foreach (Camera c in Object.FindObjectsOfType<Camera>())
                    if (c.isActiveAndEnabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        public static Camera[] allCameras
        {
            get { return Array.FindAll(Object.FindObjectsOfType<Camera>(), c => c.isActiveAndEnabled); }
        }

        float HalfHeight(float distance) { return distance * (float)Math.Tan(fieldOfView * Math.PI / 360.0); }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = HalfHeight(p.z), w = h * Screen.width / Screen.height;
            return new Vector3((p.x / w + 1f) * Screen.width / 2f, (p.y / h + 1f) * Screen.height / 2f, p.z);
        }

        // position.z is the distance in front of the camera
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = HalfHeight(position.z), w = h * Screen.width / Screen.height;
            var p = new Vector3((position.x * 2f / Screen.width - 1f) * w, (position.y * 2f / Screen.height - 1f) * h, position.z);
            return transform.position + transform.rotation * p;
        }

        // from the near plane, through the screen point
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 start = ScreenToWorldPoint(new Vector3(position.x, position.y, near));
            return new Ray(start, (start - transform.position).normalized);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// These sizes are fixed here, while Unity's Screen reports the size of the current window
        /// or display.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }
}

using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    public class WaterBasic : MonoBehaviour
    {
        // Just add this script to your water plane.  The supplied water material already has a normal
        // map, which is being scrolled by the script.

        void Update()
        {
            Renderer renderer = GetComponent<Renderer>();
            if (!renderer) return;
            Material mat = renderer.sharedMaterial;
            if (!mat)
                return;

            Vector4 waveSpeed = mat.GetVector("WaveSpeed");
            float waveScale = mat.GetFloat("_WaveScale");
            float t = Time.time / 20.0f;
            Vector4 offsetClamped = waveSpeed * (t * waveScale);
            Vector4 offsetVector = new Vector4(Mathf.Repeat(offsetClamped.x, 1.0f), Mathf.Repeat(offsetClamped.y, 1.0f), Mathf.Repeat(offsetClamped.z, 1.0f), Mathf.Repeat(offsetClamped.w, 1.0f));

            mat.SetVector("_WaveOffset", offsetVector);
        }
    }
}

// Stand-in for the engine (UnityEngine): renderers, materials, textures, sprites and lights as plain holders (nothing is drawn)
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        Material shared;
        [NonSerialized] bool ownMaterial;

        // a renderer always has a material: a blank one unless one is set
        public Material sharedMaterial
        {
            get { return shared ?? (shared = new Material()); }
            set { shared = value; ownMaterial = false; }
        }

        // like the engine, the first use of material gives this renderer its own copy of the shared material
        public Material material
        {
            get
            {
                if (!ownMaterial) { shared = new Material(sharedMaterial); ownMaterial = true; }
                return shared;
            }
            set { shared = value; ownMaterial = true; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public Material() { }
        public Material(Material source) { name = source.name; foreach (var p in source.properties) properties[p.Key] = p.Value; }

        public Color color { get { return Get("_Color", Color.white); } set { properties["_Color"] = value; } }
        public Texture mainTexture { get { return Get<Texture>("_MainTex", null); } set { properties["_MainTex"] = value; } }
        public void SetColor(string name, Color value) { properties[name] = value; }
        public float GetFloat(string name) { return Get(name, 0f); }
        public Vector4 GetVector(string name) { return Get(name, new Vector4(0f, 0f, 0f, 0f)); }
        public void SetVector(string name, Vector4 value) { properties[name] = value; }
        public void SetTextureOffset(string name, Vector2 offset) { properties[name + "_Offset"] = offset; }

        T Get<T>(string name, T none)
        {
            object value;
            return properties.TryGetValue(name, out value) && value is T ? (T)value : none;
        }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public sealed class Sprite : Object { }

    public sealed class Light : Behaviour
    {
        public Color color = Color.white;
        float level = 1f;
        public float intensity { get { return level; } set { level = Math.Max(0f, value); } }
    }
}

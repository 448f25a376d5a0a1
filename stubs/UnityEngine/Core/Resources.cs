// Stand-in for the engine (UnityEngine): Resources. There are no assets here: a load answers what the host's
// ResourceProvider gives, else a blank placeholder of the asked type (a prefab GameObject named after the
// path carrying the asked component, or a blank clip, texture, material ...), the same one for the same path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.FullName + ":" + path;
            Object found;
            if (loaded.TryGetValue(key, out found) && found) return found;
            found = Engine.ResourceProvider != null ? Engine.ResourceProvider(path, systemTypeInstance) : null;
            if (found == null) found = Placeholder(path, systemTypeInstance);
            loaded[key] = found;
            return found;
        }

        static Object Placeholder(string path, Type type)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(Object) || type == typeof(GameObject)) return Engine.CreateAsset(name);
            if (typeof(Component).IsAssignableFrom(type)) return Engine.CreateAsset(name).AddComponent(type);
            Object asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }
    }
}

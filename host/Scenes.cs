// The host's scene builder: for each scene the scripts load, the root objects that the scene's scripts look up
// by name, tag or type, with the project's components on them. Every Inspector reference left unset gets a
// blank placeholder named after the field carrying the field's type (a script of the game that the scene
// already holds is used instead); art is a blank placeholder. No level content is invented here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
    static class Scenes
    {
        // Each scene is a list of lines, run in order:
        //   "[Parent/]Name[#Tag]: Component, Component"  an object of the scene;
        //   "asset [Parent/]Name[#Tag]: Component, ..."   a prefab (or a part of one): outside the scene, found by `set` by this path;
        //   "set PATH COMPONENT.FIELD VALUE..."           an Inspector value, as the host's `set` command takes it.
        // Then every reference still unset gets its placeholder.
        static readonly Dictionary<string, string[]> table = MenuScenes.Table
            .Concat(GameplayScenes.Table).Concat(ModeScenes.Table).ToDictionary(p => p.Key, p => p.Value);
        static readonly Dictionary<string, GameObject> assets = new Dictionary<string, GameObject>();
        static bool resource; // filling a Resources asset: Unity's blank component, an empty definition

        static readonly Assembly game = typeof(GameState).Assembly;
        static readonly Assembly engine = typeof(GameObject).Assembly;
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static void Install()
        {
            Engine.SceneBuilder = Build;
            Engine.SceneNames = table.Keys.ToList();
            Engine.ResourceProvider = Load;
        }

        // The objects of the scene being built.
        public static readonly List<GameObject> Building = new List<GameObject>();

        public static GameObject Asset(string name) { GameObject go; return assets.TryGetValue(name, out go) ? go : null; }

        public static Type ComponentType(string name)
        {
            return game.GetTypes().Concat(engine.GetTypes()).FirstOrDefault(t => (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t));
        }

        static void Build(string scene)
        {
            string[] lines;
            if (!table.TryGetValue(scene, out lines)) { Debug.LogError("Scene '" + scene + "' couldn't be loaded: the host has no such scene."); return; }
            var made = Building;
            assets.Clear();
            try
            {
                foreach (string line in lines)
                {
                    if (line.StartsWith("set ")) { Commands.SetLine(line); continue; }
                    bool asset = line.StartsWith("asset ");
                    int colon = line.IndexOf(':');
                    string spec = (colon < 0 ? line : line.Substring(0, colon)).Substring(asset ? 6 : 0).Trim(), tag = null;
                    int hash = spec.IndexOf('#');
                    if (hash >= 0) { tag = spec.Substring(hash + 1); spec = spec.Substring(0, hash); }
                    int slash = spec.LastIndexOf('/');
                    var go = asset ? Engine.CreateAsset(spec.Substring(slash + 1)) : new GameObject(spec.Substring(slash + 1));
                    if (tag != null) go.tag = tag;
                    if (asset) assets[spec] = go;
                    if (slash >= 0) go.transform.SetParent(made.Last(m => m.name == spec.Substring(0, slash).Split('/').Last()).transform, false);
                    if (colon >= 0)
                        foreach (string c in line.Substring(colon + 1).Split(',').Select(s => s.Trim()).Where(s => s.Length > 0))
                            go.AddComponent(ComponentType(c) ?? throw new ArgumentException("no component " + c));
                    made.Add(go);
                }
                foreach (GameObject go in made) FillPlaceholders(go);
            }
            finally { made.Clear(); }
        }

        // Resources.Load of a prefab (once a path): an asset carrying the asked component as Unity makes it blank (empty
        // arrays and strings, no references), then the values GameplayScenes.Resources gives it (a field named alone points
        // at the prefab's own transform); `show`/`set` find it by its name until the next scene load.
        static Object Load(string path, Type type)
        {
            if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) return null;
            GameObject asset = Engine.CreateAsset(path.Substring(path.LastIndexOf('/') + 1));
            Component c = type == typeof(GameObject) ? null : asset.AddComponent(type);
            resource = true;
            try { FillPlaceholders(asset); } finally { resource = false; }
            assets[asset.name] = asset;
            foreach (string line in GameplayScenes.Resources.Where(l => l.StartsWith(type.Name + ".")))
                Commands.SetLine("set \"" + asset.name + "\" " + line + (line.Contains(' ') ? "" : " \"" + asset.name + "\""));
            return c ?? (Object)asset;
        }

        public static void FillPlaceholders(GameObject go)
        {
            foreach (Component c in go.GetComponents<Component>()) Fill(c, go, 0);
        }

        // A script's references; an engine component's art (an audio source's clip, an image's sprite).
        static void Fill(Component c, GameObject go, int depth)
        {
            if (c.GetType().Assembly == game) { Fill(c, c.GetType(), go, depth); return; }
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (typeof(Object).IsAssignableFrom(f.FieldType) && f.FieldType != typeof(GameObject) && !typeof(Component).IsAssignableFrom(f.FieldType) && !(f.GetValue(c) as Object))
                    f.SetValue(c, Placeholder(f.FieldType, go.name, go, depth));
        }

        static bool Serialized(FieldInfo f)
        {
            return !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false)
                && (f.IsPublic || f.IsDefined(typeof(SerializeField), false));
        }

        // The references a scene's `set ... none` leaves empty.
        public static readonly HashSet<KeyValuePair<object, string>> LeftEmpty = new HashSet<KeyValuePair<object, string>>();

        static void Fill(object target, Type type, GameObject owner, int depth)
        {
            for (Type t = type; t != null && t.Assembly == game; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields).Where(Serialized))
                {
                    if (LeftEmpty.Contains(new KeyValuePair<object, string>(target, f.Name))) continue;
                    object value = f.GetValue(target);
                    object filled = Filled(value, f.FieldType, f.Name, owner, depth);
                    if (!ReferenceEquals(filled, value)) f.SetValue(target, filled);
                }
        }

        static object Filled(object value, Type type, string name, GameObject owner, int depth)
        {
            if (type == typeof(string)) return value ?? "";
            if (typeof(Object).IsAssignableFrom(type)) return (value as Object) ? value : resource ? null : Placeholder(type, name, owner, depth);
            if (type.IsArray && type.GetArrayRank() == 1)
            {
                Type e = type.GetElementType();
                Array array = (Array)value ?? Array.CreateInstance(e, 0);
                if (array.Length == 0 && typeof(Object).IsAssignableFrom(e) && !resource) array = Array.CreateInstance(e, 1);
                for (int i = 0; i < array.Length; i++) array.SetValue(Filled(array.GetValue(i), e, name + i, owner, depth), i);
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)value ?? (IList)Activator.CreateInstance(type);
                Type e = type.GetGenericArguments()[0];
                for (int i = 0; i < list.Count; i++) list[i] = Filled(list[i], e, name + i, owner, depth);
                return list;
            }
            if ((type.Assembly == game || type.Assembly == engine) && type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute), false) && depth < 4)
            {
                object obj = value ?? Activator.CreateInstance(type, true);
                Fill(obj, type, owner, depth + 1);
                return obj;
            }
            return value;
        }

        static Object Placeholder(Type type, string name, GameObject owner, int depth)
        {
            bool asset = Engine.IsAsset(owner);
            if (!asset && type.Assembly == game && typeof(Component).IsAssignableFrom(type) || type == typeof(Camera))
            {
                Object existing = Object.FindObjectOfType(type);
                if (existing) return existing;
            }
            if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract) return null;
                Object art = (Object)Activator.CreateInstance(type, true);
                art.name = name;
                return art;
            }
            if (depth > 2) return null;
            GameObject go = asset ? Engine.CreateAsset(name) : new GameObject(name);
            if (asset) go.transform.SetParent(owner.transform, false);
            if (type == typeof(GameObject)) return go;
            Component c = go.AddComponent(type);
            Fill(c, go, depth + 1);
            return c;
        }
    }
}

// Stand-in for the engine (UnityEngine): Instantiate. A deep copy of the object, its children and its
// components' fields (what the engine serializes for scripts; all state for engine parts), with references
// inside the copy re-pointed at the copy; the copy then wakes (Awake/OnEnable) as a new object does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Clone(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject root = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            if (root == null) return CloneAsset(original);

            var map = new Dictionary<Object, Object>();
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = CopyTree(root, map, pairs);
            copy.name = root.name + "(Clone)";
            foreach (var p in pairs) CopyComponent(p.Key, p.Value, map);

            Transform t = copy.transform;
            if (parent != null)
            {
                t.SetParent(parent, false);
                if (placed) { t.position = position; t.rotation = rotation; }
            }
            else if (placed) { t.position = position; t.rotation = rotation; }
            else { t.position = root.transform.position; t.rotation = root.transform.rotation; }

            if (!Engine.Loading)
                foreach (var p in pairs)
                    if (!p.Value.destroyed && p.Value.gameObject.activeInHierarchy) Engine.AwakeAndEnable(p.Value);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var go = new GameObject(source.name, false, source.transform is RectTransform);
            go.tag = source.tag;
            go.layer = source.layer;
            go.activeSelfFlag = source.activeSelfFlag;
            go.transform.CopyPlacement(source.transform);
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(cc);
                map[c] = cc;
                pairs.Add(new KeyValuePair<Component, Component>(c, cc));
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map, pairs);
                childCopy.transform.parentTransform = go.transform;
                go.transform.children.Add(childCopy.transform);
            }
            return go;
        }

        static void CopyComponent(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool script = from is MonoBehaviour;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                CopyDeclared(t, from, to, map, script, 0);
            if (from is Behaviour) ((Behaviour)to).enabledFlag = ((Behaviour)from).enabledFlag;
        }

        static void CopyDeclared(Type t, object from, object to, Dictionary<Object, Object> map, bool script, int depth)
        {
            foreach (FieldInfo f in t.GetFields(Fields))
            {
                if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsLiteral || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                if (script && (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || !Serialized(f.FieldType))) continue;
                f.SetValue(to, CopyValue(f.GetValue(from), map, script, depth));
            }
        }

        static bool Serialized(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serialized(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serialized(t.GetGenericArguments()[0]);
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
            if (t.IsAbstract || t.IsInterface || t.IsGenericType || typeof(Delegate).IsAssignableFrom(t)) return false;
            return t.IsDefined(typeof(SerializableAttribute), false) || t.Assembly == typeof(Object).Assembly && t.IsValueType;
        }

        static object CopyValue(object value, Dictionary<Object, Object> map, bool script, int depth)
        {
            // A null field of a serializable class type stays null in the copy, while Unity's
            // serializer gives a script such a field as a new default instance.
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum) return value;
            Object o = value as Object;
            if (!ReferenceEquals(o, null)) { Object mapped; return map.TryGetValue(o, out mapped) ? mapped : o; }
            if (depth > 7) return value;
            Type t = value.GetType();
            Array array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map, script, depth + 1), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value) copy.Add(CopyValue(item, map, script, depth + 1));
                return copy;
            }
            if (value is IDictionary)
            {
                IDictionary copy = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in (IDictionary)value) copy[e.Key] = CopyValue(e.Value, map, script, depth + 1);
                return copy;
            }
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return value;
            if (!t.IsValueType && !t.IsDefined(typeof(SerializableAttribute), false)) return value;
            if (t.IsValueType && t.Assembly == typeof(Object).Assembly) return value;
            object clone = t.IsValueType ? value : RuntimeHelpers.GetUninitializedObject(t);
            for (Type bt = t; bt != null && bt != typeof(object) && bt != typeof(ValueType); bt = bt.BaseType)
                CopyDeclared(bt, value, clone, map, script, depth + 1);
            return clone;
        }

        static Object CloneAsset(Object original)
        {
            Object copy = (Object)RuntimeHelpers.GetUninitializedObject(original.GetType());
            for (Type t = original.GetType(); t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                    if (!f.IsLiteral) f.SetValue(copy, CopyValue(f.GetValue(original), new Dictionary<Object, Object>(), false, 0));
            copy.name = original.name + "(Clone)";
            return copy;
        }
    }
}

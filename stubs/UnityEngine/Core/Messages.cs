// Stand-in for the engine (UnityEngine): calling the scripts' methods by name (engine messages, SendMessage,
// Invoke, StartCoroutine by name), as the engine does by reflection, private methods included.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Dictionary<string, MethodInfo[]> cache = new Dictionary<string, MethodInfo[]>();

        static MethodInfo[] Methods(Type type, string name)
        {
            string key = type.AssemblyQualifiedName + ":" + name;
            MethodInfo[] found;
            if (!cache.TryGetValue(key, out found))
            {
                var list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    list.AddRange(t.GetMethods(Flags | BindingFlags.DeclaredOnly).Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition));
                cache[key] = found = list.ToArray();
            }
            return found;
        }

        // An engine message (Awake, Start, Update, ...): called if the script declares it; an IEnumerator result runs as a coroutine.
        internal static void Call(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = Methods(mb.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == args.Length);
            if (m != null) Invoke(mb, m, args);
        }

        static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                object result = m.Invoke(mb, args);
                // Any message that returns an IEnumerator is started here as a coroutine, Update
                // included, while Unity refuses Update, LateUpdate and FixedUpdate as coroutines
                // and logs an error.
                if (result is IEnumerator && mb) mb.StartCoroutine((IEnumerator)result);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
        }

        static bool TryConvert(object value, Type to, out object converted)
        {
            converted = value;
            if (value == null) { converted = to.IsValueType ? Activator.CreateInstance(to) : null; return true; }
            if (to.IsInstanceOfType(value)) return true;
            try
            {
                if (to.IsEnum) { converted = value is string ? Enum.Parse(to, (string)value, true) : Enum.ToObject(to, value); return true; }
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(to)) { converted = Convert.ChangeType(value, to, System.Globalization.CultureInfo.InvariantCulture); return true; }
            }
            catch (Exception) { }
            return false;
        }

        // SendMessage / BroadcastMessage / SendMessageUpwards; scripts that are disabled get the message too.
        internal static void Deliver(GameObject[] targets, string name, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (GameObject go in targets)
            {
                if (!go || !go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null || mb.destroyed) continue;
                    MethodInfo[] ms = Methods(mb.GetType(), name);
                    if (ms.Length == 0) continue;
                    received = true;
                    MethodInfo m = value != null ? ms.FirstOrDefault(x => x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsInstanceOfType(value)) : null;
                    m = m ?? (value != null ? ms.FirstOrDefault(x => x.GetParameters().Length == 1) : null) ?? ms.FirstOrDefault(x => x.GetParameters().Length == 0) ?? ms[0];
                    object[] args = new object[0];
                    if (m.GetParameters().Length == 1)
                    {
                        object arg;
                        if (!TryConvert(value, m.GetParameters()[0].ParameterType, out arg))
                        {
                            Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": the parameter is a " + value.GetType().Name);
                            continue;
                        }
                        args = new[] { arg };
                    }
                    Invoke(mb, m, args);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        // Invoke targets.
        internal static void CallByName(MonoBehaviour mb, string name)
        {
            MethodInfo m = Methods(mb.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == 0);
            if (m == null) { Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called."); return; }
            Invoke(mb, m, new object[0]);
        }

        // StartCoroutine(string[, value]).
        internal static IEnumerator CallForEnumerator(MonoBehaviour mb, string name, object value)
        {
            MethodInfo m = Methods(mb.GetType(), name).FirstOrDefault(x => typeof(IEnumerator).IsAssignableFrom(x.ReturnType) && x.GetParameters().Length == (value == null ? 0 : 1))
                ?? Methods(mb.GetType(), name).FirstOrDefault(x => typeof(IEnumerator).IsAssignableFrom(x.ReturnType) && x.GetParameters().Length == 1);
            if (m == null) { Debug.LogError("Coroutine '" + name + "' couldn't be started!"); return null; }
            object arg = null;
            if (m.GetParameters().Length == 1 && !TryConvert(value, m.GetParameters()[0].ParameterType, out arg))
            {
                Debug.LogError("Coroutine '" + name + "' couldn't be started: wrong parameter!"); return null;
            }
            try { return (IEnumerator)m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : new object[0]); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
        }
    }
}

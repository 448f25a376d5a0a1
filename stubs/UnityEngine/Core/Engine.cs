// Stand-in for the engine (UnityEngine): the player loop. It keeps the scene's objects, runs a frame as the
// engine does (Start, FixedUpdate, Update, coroutines, Invoke timers, LateUpdate, OnGUI, end of frame,
// destruction, scene loading) and holds the hooks through which the host plays the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class Invocation
        {
            internal string method;
            internal float due;
        }

        /// <summary>
        /// Each Step advances time by this fixed amount, whereas in Unity a frame's delta time is
        /// the real time the frame took.
        /// </summary>
        public const float FrameTime = 1f / 30f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Component> engineParts = new List<Component>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly List<Component> loadedComponents = new List<Component>();
        static string pendingScene;
        static float pendingAt;
        static AsyncOperation pendingOperation;
        // A load in the background takes this long (unscaled); a plain load happens at the end of the frame.
        public const float AsyncLoadSeconds = 2.5f;

        // The host's part: it builds a scene's objects by name, receives the log, and may answer Resources.Load.
        public static Action<string> SceneBuilder;
        public static Action<LogType, string> LogSink = (type, text) => Console.WriteLine("[" + (type == LogType.Log ? "Log" : type.ToString()) + "] " + text);
        public static Func<string, Type, Object> ResourceProvider;
        public static List<string> SceneNames = new List<string>();
        public static bool QuitRequested { get; internal set; }
        public static bool Loading { get; private set; }
        public static string CurrentScene { get; private set; } = "";

        internal static void Register(GameObject go) { if (!go.isAsset) objects.Add(go); }
        internal static void Register(Component c)
        {
            if (c.gameObject.isAsset) return;
            if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
            else engineParts.Add(c);
            if (Loading) loadedComponents.Add(c);
        }
        internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(o => !o.destroyed).ToArray(); }
        internal static IEnumerable<MonoBehaviour> Behaviours() { return behaviours.Where(b => !b.destroyed).ToArray(); }
        public static IEnumerable<GameObject> RootObjects() { return SceneObjects().Where(o => o.transform.parent == null); }

        // A GameObject that is an asset (a prefab): outside the scene, no messages, never found by the finders.
        public static GameObject CreateAsset(string name) { return new GameObject(name, true); }
        public static bool IsAsset(GameObject go) { return go.isAsset; }

        // ---- lifecycle ----
        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.gameObject != null && !mb.gameObject.destroyed; }

        internal static void AwakeAndEnable(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || mb.awoken || !Live(mb)) return;
            mb.awoken = true;
            Messages.Call(mb, "Awake");
            if (Live(mb) && mb.enabledFlag && mb.gameObject.activeInHierarchy) Messages.Call(mb, "OnEnable");
        }

        internal static Dictionary<MonoBehaviour, bool> ActiveStates(GameObject root)
        {
            var states = new Dictionary<MonoBehaviour, bool>();
            foreach (GameObject go in root.transform.Subtree())
            {
                bool active = go.activeInHierarchy;
                foreach (Component c in go.components) if (c is MonoBehaviour) states[(MonoBehaviour)c] = active;
            }
            return states;
        }

        // After an object was activated, deactivated or re-parented: Awake/OnEnable/OnDisable as the state changed.
        internal static void ActiveChanged(Dictionary<MonoBehaviour, bool> before)
        {
            if (Loading) return;
            foreach (var pair in before)
            {
                MonoBehaviour mb = pair.Key;
                if (!Live(mb) || mb.gameObject.isAsset) continue;
                bool now = mb.gameObject.activeInHierarchy;
                if (now == pair.Value) continue;
                if (now)
                {
                    if (!mb.awoken) AwakeAndEnable(mb);
                    else if (mb.enabledFlag) Messages.Call(mb, "OnEnable");
                }
                else
                {
                    if (mb.awoken && mb.enabledFlag) Messages.Call(mb, "OnDisable");
                    Coroutines.Stop(mb, co => true);
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || !mb.awoken) return;
            Messages.Call(mb, mb.enabledFlag ? "OnEnable" : "OnDisable");
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float time)
        {
            mb.invocations.Add(new Invocation { method = method, due = Time.time + time });
        }

        // ---- destruction ----
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (GameObject part in go.transform.Subtree().Reverse().ToArray()) DestroyGameObject(part);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                return;
            }
            Component c = obj as Component;
            if (c is Transform) { DestroyNow(c.gameObject); return; }
            if (c != null) { DestroyComponent(c); c.gameObject.components.Remove(c); return; }
            obj.destroyed = true;
        }

        static void DestroyGameObject(GameObject go)
        {
            if (go.destroyed) return;
            bool active = go.activeInHierarchy;
            foreach (Component c in go.components.ToArray()) if (!(c is Transform)) DestroyComponent(c, active);
            go.destroyed = true;
            go.transform.destroyed = true;
        }

        static void DestroyComponent(Component c, bool? active = null)
        {
            if (c.destroyed) return;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && mb.awoken)
            {
                if (mb.enabledFlag && (active ?? mb.gameObject.activeInHierarchy)) Messages.Call(mb, "OnDisable");
                Messages.Call(mb, "OnDestroy");
            }
            if (mb != null) { Coroutines.Stop(mb, co => true); mb.invocations.Clear(); }
            c.destroyed = true;
        }

        static void ProcessDestroyQueue(bool all)
        {
            var due = destroyQueue.Where(p => all || p.Value <= Time.time).ToList();
            foreach (var p in due) destroyQueue.Remove(p);
            foreach (var p in due) DestroyNow(p.Key);
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            engineParts.RemoveAll(b => b.destroyed);
        }

        // ---- scenes ----
        internal static AsyncOperation RequestLoad(string scene, float after = 0f)
        {
            pendingScene = scene;
            pendingAt = Time.unscaledTime + after;
            return pendingOperation = new AsyncOperation();
        }

        // Loads a scene now: the objects not kept by DontDestroyOnLoad go, then the host's scene builder builds it.
        public static void LoadScene(string scene)
        {
            pendingScene = null;
            AsyncOperation op = pendingOperation;
            pendingOperation = null;
            foreach (GameObject root in RootObjects().ToArray())
                if (!root.keptOnLoad) DestroyNow(root);
            destroyQueue.RemoveAll(p => p.Key.destroyed);
            ProcessDestroyQueue(false);
            CurrentScene = scene;
            Time.levelLoadTime = Time.time;
            BeginLoad();
            try
            {
                if (SceneBuilder != null) SceneBuilder(scene);
            }
            catch (Exception e) { Debug.LogException(e); }
            EndLoad();
            ProcessDestroyQueue(false);  // what the scene's Awake destroyed goes before the scene's first frame: it never starts
            if (op != null) op.isDone = true;
        }

        // While loading, new objects and components wait; EndLoad then wakes them as a scene load does.
        public static void BeginLoad() { Loading = true; loadedComponents.Clear(); }
        public static void EndLoad()
        {
            Loading = false;
            var woken = loadedComponents.ToArray();
            loadedComponents.Clear();
            foreach (Component c in woken)
                if (!c.destroyed && c.gameObject.activeInHierarchy) AwakeAndEnable(c);
        }

        // ---- the frame ----
        public static void Step()
        {
            Time.BeginFrame(FrameTime);
            RunStarts();
            // FixedUpdate runs exactly once per Step here, whereas Unity runs it once for each
            // fixed timestep that fits in the elapsed time, so zero or several times in a frame.
            foreach (MonoBehaviour mb in Behaviours()) if (Runs(mb)) Messages.Call(mb, "FixedUpdate");
            Physics.Stay();
            Coroutines.Resume(ResumePoint.FixedUpdate);
            foreach (MonoBehaviour mb in Behaviours()) if (Runs(mb)) Messages.Call(mb, "Update");
            Coroutines.Resume(ResumePoint.Update);
            RunInvokes();
            foreach (Component c in engineParts.ToArray())
            {
                if (c.destroyed || !c.gameObject.activeInHierarchy) continue;
                Behaviour b = c as Behaviour;
                if (b != null && !b.enabledFlag) continue;
                try { c.EngineTick(); } catch (Exception e) { Debug.LogException(e); }
            }
            foreach (MonoBehaviour mb in Behaviours()) if (Runs(mb)) Messages.Call(mb, "LateUpdate");
            // OnGUI is called once per frame here, whereas Unity calls it once for each GUI event,
            // such as layout and repaint, so usually several times a frame.
            foreach (MonoBehaviour mb in Behaviours()) if (Runs(mb)) Messages.Call(mb, "OnGUI");
            GUI.EndFrame();
            Coroutines.Resume(ResumePoint.EndOfFrame);
            ProcessDestroyQueue(false);
            Input.EndFrame();
            if (pendingScene != null && Time.unscaledTime >= pendingAt) LoadScene(pendingScene);
        }

        public static void RunSeconds(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames && !QuitRequested; i++) Step();
        }

        static bool Runs(MonoBehaviour mb) { return Live(mb) && mb.started && mb.enabledFlag && mb.gameObject.activeInHierarchy; }

        static void RunStarts()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                var waiting = Behaviours().Where(mb => !mb.started && mb.awoken && mb.enabledFlag && mb.gameObject.activeInHierarchy).ToArray();
                if (waiting.Length == 0) return;
                foreach (MonoBehaviour mb in waiting)
                {
                    if (mb.started || !Live(mb)) continue;
                    mb.started = true;
                    Messages.Call(mb, "Start");
                }
            }
        }

        static void RunInvokes()
        {
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.invocations.Count == 0) continue;
                foreach (Invocation inv in mb.invocations.ToArray())
                {
                    if (inv.due > Time.time || !mb.invocations.Contains(inv)) continue;
                    mb.invocations.Remove(inv);
                    Messages.CallByName(mb, inv.method);
                    if (mb.destroyed) break;
                }
            }
        }

        // Quitting: the scripts hear OnApplicationPause(true) and OnApplicationQuit, and the prefs are written.
        public static void Quit()
        {
            foreach (MonoBehaviour mb in Behaviours()) if (Live(mb) && mb.awoken && mb.gameObject.activeInHierarchy) Messages.Call(mb, "OnApplicationPause", true);
            foreach (MonoBehaviour mb in Behaviours()) if (Live(mb) && mb.awoken && mb.gameObject.activeInHierarchy) Messages.Call(mb, "OnApplicationQuit");
            PlayerPrefs.Save();
            QuitRequested = true;
        }
    }
}

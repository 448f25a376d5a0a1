// Stand-in for the engine (UnityEngine): GameObject with its components, active state, tags, finders and messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeSelfFlag = true;
        [NonSerialized] internal bool keptOnLoad;
        [NonSerialized] internal bool isAsset;
        [NonSerialized] Transform transformComponent;
        [NonSerialized] public int layer;
        [NonSerialized] string tagName = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool asset, bool rect = false)
        {
            this.name = name;
            isAsset = asset;
            transformComponent = rect ? new RectTransform() : new Transform();
            transformComponent.attachedTo = this;
            components.Add(transformComponent);
            Engine.Register(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return transformComponent; } }
        /// <summary>
        /// Any string is stored here, with null becoming Untagged; Unity throws when the tag is not
        /// defined in the project.
        /// </summary>
        public string tag { get { return tagName; } set { tagName = value ?? "Untagged"; } }
        public bool CompareTag(string tag) { return tagName == tag; }
        public bool activeSelf { get { return activeSelfFlag; } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transformComponent; t != null; t = t.parentTransform)
                    if (!t.gameObject.activeSelfFlag) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            var before = Engine.ActiveStates(this);
            activeSelfFlag = value;
            Engine.ActiveChanged(before);
        }

        internal void ReplaceTransform(Transform replacement)
        {
            Transform old = transformComponent;
            replacement.attachedTo = this;
            replacement.CopyPlacement(old);
            components[components.IndexOf(old)] = replacement;
            transformComponent = replacement;
            if (old.parentTransform != null)
            {
                var siblings = old.parentTransform.children;
                siblings[siblings.IndexOf(old)] = replacement;
                replacement.parentTransform = old.parentTransform;
            }
            foreach (Transform child in old.children) { child.parentTransform = replacement; replacement.children.Add(child); }
            old.children.Clear();
            old.destroyed = true;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (!type.IsInstanceOfType(transformComponent)) ReplaceTransform((Transform)Activator.CreateInstance(type, true));
                return transformComponent;
            }
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (req.m_Type0 != null && GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (!Engine.Loading && !isAsset && activeInHierarchy) Engine.AwakeAndEnable(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.attachedTo = this;
            components.Add(c);
            Engine.Register(c);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component[] GetComponents(Type type) { return components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray(); }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray(); }

        public Component GetComponentInChildren(Type type, bool includeInactive) { return GetComponentsInChildren(type, includeInactive).FirstOrDefault(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var found = new List<Component>();
            foreach (GameObject go in transformComponent.Subtree())
                if (includeInactive || go.activeInHierarchy) found.AddRange(go.GetComponents(type));
            return found.ToArray();
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
        public Component GetComponentInParent(Type type)
        {
            for (Transform t = transformComponent; t != null; t = t.parentTransform)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                Component c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }
        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            Messages.Deliver(new[] { this }, methodName, value, options);
        }
        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            Messages.Deliver(transformComponent.Subtree().ToArray(), methodName, parameter, options);
        }

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rooted = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
                Transform t = go.transform;
                bool match = true;
                for (int i = parts.Length - 2; i >= 0 && match; i--)
                {
                    t = t.parentTransform;
                    match = t != null && t.gameObject.name == parts[i];
                }
                if (match && (!rooted || t.parentTransform == null)) return go;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined simply finds nothing here, whereas Unity throws for it.
            return Engine.SceneObjects().FirstOrDefault(go => go.activeInHierarchy && go.tagName == tag);
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An undefined tag gives an empty array here, whereas Unity throws for it.
            return Engine.SceneObjects().Where(go => go.activeInHierarchy && go.tagName == tag).ToArray();
        }
    }
}

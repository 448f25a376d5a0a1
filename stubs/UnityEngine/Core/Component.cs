// Stand-in for the engine (UnityEngine): Component and Behaviour, the parts every script and engine piece sits on.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject attachedTo;

        public GameObject gameObject { get { return attachedTo; } }
        public Transform transform { get { return attachedTo != null ? attachedTo.transform : null; } }
        public override string name { get { return attachedTo != null ? attachedTo.name : base.name; } set { if (attachedTo != null) attachedTo.name = value; else base.name = value; } }
        /// <summary>
        /// Any tag string is passed on and stored; Unity throws when the tag is not defined in the
        /// project.
        /// </summary>
        public string tag { get { return attachedTo.tag; } set { attachedTo.tag = value; } }
        public bool CompareTag(string tag) { return attachedTo.CompareTag(tag); }

        // Per-frame work of an engine piece (an agent walking, a clip ending); called after the scripts' Update.
        internal virtual void EngineTick() { }

        public Component GetComponent(Type type) { return attachedTo.GetComponent(type); }
        public T GetComponent<T>() { return attachedTo.GetComponent<T>(); }
        public T[] GetComponents<T>() { return attachedTo.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return attachedTo.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return attachedTo.GetComponentsInChildren<T>(); }
        public T GetComponentInParent<T>() { return attachedTo.GetComponentInParent<T>(); }

        public void SendMessage(string methodName) { attachedTo.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { attachedTo.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { attachedTo.SendMessage(methodName, options); }
        public void BroadcastMessage(string methodName) { attachedTo.BroadcastMessage(methodName); }
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (attachedTo != null && !attachedTo.isAsset && !Engine.Loading && attachedTo.activeInHierarchy)
                    Engine.EnabledChanged(this);
            }
        }
        public bool isActiveAndEnabled { get { return enabledFlag && attachedTo != null && attachedTo.activeInHierarchy; } }
    }
}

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
        public string tag { get { return attachedTo.tag; } set { attachedTo.tag = value; } }
        public bool CompareTag(string tag) { return attachedTo.CompareTag(tag); }

        // Per-frame work of an engine piece (an agent walking, a clip ending); called after the scripts' Update.
        internal virtual void EngineTick() { }

        public Component GetComponent(Type type) { return attachedTo.GetComponent(type); }
        public T GetComponent<T>() { return attachedTo.GetComponent<T>(); }
        public Component GetComponent(string type) { return attachedTo.GetComponent(type); }
        public Component[] GetComponents(Type type) { return attachedTo.GetComponents(type); }
        public T[] GetComponents<T>() { return attachedTo.GetComponents<T>(); }
        public Component GetComponentInChildren(Type type) { return attachedTo.GetComponentInChildren(type); }
        public T GetComponentInChildren<T>() { return attachedTo.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return attachedTo.GetComponentInChildren<T>(includeInactive); }
        public Component[] GetComponentsInChildren(Type type) { return attachedTo.GetComponentsInChildren(type); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return attachedTo.GetComponentsInChildren(type, includeInactive); }
        public T[] GetComponentsInChildren<T>() { return attachedTo.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return attachedTo.GetComponentsInChildren<T>(includeInactive); }
        public Component GetComponentInParent(Type type) { return attachedTo.GetComponentInParent(type); }
        public T GetComponentInParent<T>() { return attachedTo.GetComponentInParent<T>(); }
        public T[] GetComponentsInParent<T>(bool includeInactive = false) { return attachedTo.GetComponentsInParent<T>(includeInactive); }

        public void SendMessage(string methodName) { attachedTo.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { attachedTo.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { attachedTo.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { attachedTo.SendMessage(methodName, value, options); }
        public void BroadcastMessage(string methodName) { attachedTo.BroadcastMessage(methodName); }
        public void BroadcastMessage(string methodName, object parameter) { attachedTo.BroadcastMessage(methodName, parameter); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { attachedTo.BroadcastMessage(methodName, options); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { attachedTo.BroadcastMessage(methodName, parameter, options); }
        public void SendMessageUpwards(string methodName) { attachedTo.SendMessageUpwards(methodName); }
        public void SendMessageUpwards(string methodName, object value) { attachedTo.SendMessageUpwards(methodName, value); }
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { attachedTo.SendMessageUpwards(methodName, value, options); }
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

// Stand-in for the engine (UnityEngine.Events): events whose listeners are really called
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        [NonSerialized] List<UnityAction> listeners;

        public void AddListener(UnityAction call) { (listeners ?? (listeners = new List<UnityAction>())).Add(call); }
        /// <summary>
        /// This stub has no persistent listeners set in the Inspector; Unity's RemoveAllListeners
        /// would keep those.
        /// </summary>
        public void RemoveAllListeners() { listeners = null; }

        public void Invoke()
        {
            if (listeners == null) return;
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

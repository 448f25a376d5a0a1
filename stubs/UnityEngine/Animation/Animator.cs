// Stand-in for the engine (UnityEngine): Animator as a plain holder of its parameters
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed = 1f;
        public bool applyRootMotion;
        [NonSerialized] Dictionary<string, object> parameters;

        Dictionary<string, object> Parameters { get { return parameters ?? (parameters = new Dictionary<string, object>()); } }
        public void SetBool(string name, bool value) { Parameters[name] = value; }
        public void SetFloat(string name, float value) { Parameters[name] = value; }
        public void SetInteger(string name, int value) { Parameters[name] = value; }
        // no state machine here consumes a trigger: it stays set
        public void SetTrigger(string name) { Parameters[name] = true; }
        public bool GetBool(string name) { return Get(name, false); }
        public float GetFloat(string name) { return Get(name, 0f); }
        /// <summary>
        /// Does nothing here, unlike Unity, which switches the state machine to that state.
        /// </summary>
        public void Play(string stateName) { }
        // the host's view (`show`): the parameters as the scripts last set them
        public string parameterValues
        {
            get
            {
                var shown = new List<string>();
                foreach (var p in Parameters) shown.Add(p.Key + "=" + Convert.ToString(p.Value, System.Globalization.CultureInfo.InvariantCulture));
                return string.Join(", ", shown);
            }
        }

        T Get<T>(string name, T none)
        {
            object value;
            return Parameters.TryGetValue(name, out value) && value is T ? (T)value : none;
        }
    }

    public sealed class Animation : Behaviour
    {
        public AnimationClip clip = new AnimationClip();
        [NonSerialized] string playing;

        /// <summary>
        /// Always gives true here, unlike Unity, which gives false when no animation has that name.
        /// </summary>
        public bool Play(string animation) { playing = animation; return true; }
        public void CrossFade(string animation, float fadeLength) { playing = animation; }
        public bool IsPlaying(string name) { return playing == name; }
    }

    public sealed class AnimationClip : Object { }
}

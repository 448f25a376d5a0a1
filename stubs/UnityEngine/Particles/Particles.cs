// Stand-in for the engine (UnityEngine): particle systems and the legacy emitter/animator as plain holders (no particles are drawn)
using System;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public float emissionRate = 10f;
        public float startSize = 1f;
        [NonSerialized] bool playing, paused;

        public void Play(bool withChildren = true) { foreach (var s in Systems(withChildren)) { s.playing = true; s.paused = false; } }
        public void Stop(bool withChildren = true) { foreach (var s in Systems(withChildren)) { s.playing = false; s.paused = false; } }
        public void Pause(bool withChildren = true) { foreach (var s in Systems(withChildren)) if (s.playing) { s.playing = false; s.paused = true; } }

        // alive while it plays, or holds paused particles
        public bool IsAlive(bool withChildren = true)
        {
            foreach (var s in Systems(withChildren)) if (s.playing || s.paused) return true;
            return false;
        }

        ParticleSystem[] Systems(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this }; }
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }

    public class ParticleAnimator : Component
    {
        public bool autodestruct;

        // no particles live here, so once its emitter stops emitting an autodestructing object goes
        internal override void EngineTick()
        {
            var emitter = GetComponent<ParticleEmitter>();
            if (autodestruct && (emitter == null || !emitter.emit)) Destroy(gameObject);
        }
    }
}

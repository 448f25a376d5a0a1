// Stand-in for the engine (UnityEngine): coroutines and the yield instructions, resumed at the engine's points of the frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingOn;
        internal float resumeAt;
        internal int yieldFrame;
        internal bool done;
    }

    internal enum ResumePoint { Update, FixedUpdate, EndOfFrame }

    internal static class Coroutines
    {
        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (owner.gameObject == null || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, root = routine, methodName = methodName };
            c.stack.Push(routine);
            owner.coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine c in owner.coroutines.ToArray())
                if (which(c)) { c.done = true; owner.coroutines.Remove(c); }
        }

        // Runs the coroutine until its next wait (or its end).
        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(c);
                    return;
                }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { Finish(c); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
                c.waitingOn = y;
                c.yieldFrame = Time.frameCount;
                if (y is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
                return;
            }
        }

        static void Finish(Coroutine c)
        {
            c.done = true;
            c.owner.coroutines.Remove(c);
        }

        static bool Ready(Coroutine c, ResumePoint point)
        {
            object w = c.waitingOn;
            if (w is WaitForEndOfFrame) return point == ResumePoint.EndOfFrame;
            if (c.yieldFrame >= Time.frameCount) return false;
            if (w is WaitForFixedUpdate) return point == ResumePoint.FixedUpdate;
            if (point != ResumePoint.Update) return false;
            if (w is WaitForSeconds) return Time.time >= c.resumeAt;
            if (w is Coroutine) return ((Coroutine)w).done;
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            return true;
        }

        // Resumes every coroutine of live scripts that waits for this point of the frame.
        internal static void Resume(ResumePoint point)
        {
            foreach (MonoBehaviour mb in Engine.Behaviours())
            {
                if (mb.coroutines.Count == 0) continue;
                foreach (Coroutine c in mb.coroutines.ToArray())
                {
                    if (c.done || mb.destroyed || !mb.gameObject.activeInHierarchy) continue;
                    if (Ready(c, point)) Advance(c);
                }
            }
        }
    }
}

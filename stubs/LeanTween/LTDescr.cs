// Stand-in for the LeanTween plug-in: one running tween, with the setters the scripts chain onto it.
using System;
using UnityEngine;

public class LTDescr
{
    enum Loop { once, clamp, pingPong }

    public Action onComplete;
    internal Action<object> onCompleteObject;
    internal object onCompleteParam, onUpdateParam;
    internal readonly GameObject gameObject;
    internal bool paused, useEstimatedTime, orientToPath;
    // Called when the delay is over: reads the start values and returns what to do with an eased ratio.
    internal Func<Action<float>> init;
    Action<float> apply;
    readonly float time;
    float delay, elapsed;
    LeanTweenType easeType;
    Loop loop;
    int loopCount, legsDone;
    bool backward;

    internal LTDescr(GameObject gameObject, float time)
    {
        this.gameObject = gameObject;
        this.time = time;
    }

    public LTDescr setEase(LeanTweenType easeType) { this.easeType = easeType; return this; }
    public LTDescr setDelay(float delay) { this.delay = delay; return this; }
    public LTDescr setLoopPingPong() { loop = Loop.pingPong; return this; }
    public LTDescr setLoopClamp() { loop = Loop.clamp; return this; }
    // Each pass counts: a ping-pong of 6 goes there and back three times.
    public LTDescr setLoopCount(int loopCount) { this.loopCount = loopCount; return this; }
    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
    public LTDescr setOnComplete(Action<object> onComplete) { onCompleteObject = onComplete; return this; }
    public LTDescr setOnUpdateParam(object onUpdateParam) { this.onUpdateParam = onUpdateParam; return this; }
    public LTDescr setUseEstimatedTime(bool useEstimatedTime) { this.useEstimatedTime = useEstimatedTime; return this; }
    public LTDescr setOrientToPath(bool orientToPath) { this.orientToPath = orientToPath; return this; }

    // Advances by dt seconds; true once the last pass has ended.
    internal bool step(float dt)
    {
        if (delay > 0f) { delay -= dt; return false; }
        if (apply == null) apply = init();
        elapsed += dt;
        while (elapsed >= time)
        {
            apply(LeanTween.ease(easeType, backward ? 0f : 1f));
            legsDone++;
            int legs = loopCount > 0 ? loopCount : loop == Loop.once ? 1 : -1;
            if (legs > 0 && legsDone >= legs) return true;
            elapsed = time > 0f ? elapsed - time : 0f;
            if (loop == Loop.pingPong) backward = !backward;
            if (time <= 0f) return false;
        }
        float r = elapsed / time;
        apply(LeanTween.ease(easeType, backward ? 1f - r : r));
        return false;
    }
}

// Stand-in for the LeanTween plug-in: tweens of position, rotation, scale and plain values that a hidden runner advances every frame over game time.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only these eight curves exist here, while the plug-in's LeanTweenType has many more (easeInQuad,
/// easeOutCubic and others), so a script naming any other curve would not compile against this
/// stub.
/// </summary>
public enum LeanTweenType { linear, easeOutQuad, easeInBack, easeOutBack, easeInOutSine, easeInOutExpo, easeOutElastic, easeSpring }

public class LTBezierPath
{
    public Vector3[] pts;

    public LTBezierPath(Vector3[] pts) { this.pts = pts; }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static LeanTweenRunner runner;

    static readonly Func<Transform, Vector3> position = t => t.position, localPosition = t => t.localPosition,
        eulerAngles = t => t.eulerAngles, localEulerAngles = t => t.localEulerAngles, localScale = t => t.localScale;
    static readonly Action<Transform, Vector3> setPosition = (t, v) => t.position = v, setLocalPosition = (t, v) => t.localPosition = v,
        setEulerAngles = (t, v) => t.eulerAngles = v, setLocalEulerAngles = (t, v) => t.localEulerAngles = v, setLocalScale = (t, v) => t.localScale = v;

    public static LTDescr move(GameObject gameObject, Vector3 to, float time) { return vector(gameObject, time, position, setPosition, to, -1); }
    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time) { return vector(gameObject, time, localPosition, setLocalPosition, to, -1); }
    public static LTDescr moveX(GameObject gameObject, float to, float time) { return vector(gameObject, time, position, setPosition, new Vector3(to, 0f, 0f), 0); }
    public static LTDescr moveY(GameObject gameObject, float to, float time) { return vector(gameObject, time, position, setPosition, new Vector3(0f, to, 0f), 1); }
    public static LTDescr moveLocalX(GameObject gameObject, float to, float time) { return vector(gameObject, time, localPosition, setLocalPosition, new Vector3(to, 0f, 0f), 0); }
    public static LTDescr moveLocalY(GameObject gameObject, float to, float time) { return vector(gameObject, time, localPosition, setLocalPosition, new Vector3(0f, to, 0f), 1); }
    public static LTDescr rotate(GameObject gameObject, Vector3 to, float time) { return vector(gameObject, time, eulerAngles, setEulerAngles, to, -1); }
    public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time) { return vector(gameObject, time, localEulerAngles, setLocalEulerAngles, to, -1); }
    public static LTDescr rotateX(GameObject gameObject, float to, float time) { return vector(gameObject, time, eulerAngles, setEulerAngles, new Vector3(to, 0f, 0f), 0); }
    public static LTDescr rotateY(GameObject gameObject, float to, float time) { return vector(gameObject, time, eulerAngles, setEulerAngles, new Vector3(0f, to, 0f), 1); }
    public static LTDescr rotateZ(GameObject gameObject, float to, float time) { return vector(gameObject, time, eulerAngles, setEulerAngles, new Vector3(0f, 0f, to), 2); }
    public static LTDescr scale(GameObject gameObject, Vector3 to, float time) { return vector(gameObject, time, localScale, setLocalScale, to, -1); }
    public static LTDescr scaleX(GameObject gameObject, float to, float time) { return vector(gameObject, time, localScale, setLocalScale, new Vector3(to, 0f, 0f), 0); }

    // Along cubic Bezier curves, four points each: start, two control points, end.
    public static LTDescr move(GameObject gameObject, Vector3[] path, float time)
    {
        Transform t = gameObject.transform;
        LTDescr d = add(gameObject, time);
        d.init = () => r =>
        {
            Vector3 p = bezier(path, r), ahead = bezier(path, Math.Min(r + 0.01f, 1f));
            t.position = p;
            if (d.orientToPath && ahead != p) t.LookAt(ahead);
        };
        return d;
    }

    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
    {
        LTDescr d = add(gameObject, time);
        d.init = () => r => callOnUpdate(from + (to - from) * r);
        return d;
    }

    public static LTDescr value(GameObject gameObject, Action<float, object> callOnUpdate, float from, float to, float time)
    {
        LTDescr d = add(gameObject, time);
        d.init = () => r => callOnUpdate(from + (to - from) * r, d.onUpdateParam);
        return d;
    }

    public static LTDescr value(GameObject gameObject, Action<Color> callOnUpdate, Color from, Color to, float time)
    {
        LTDescr d = add(gameObject, time);
        d.init = () => r => callOnUpdate(new Color(from.r + (to.r - from.r) * r, from.g + (to.g - from.g) * r, from.b + (to.b - from.b) * r, from.a + (to.a - from.a) * r));
        return d;
    }

    public static void cancel(GameObject gameObject) { tweens.RemoveAll(d => ReferenceEquals(d.gameObject, gameObject)); }

    /// <summary>
    /// There is no LeanTween.resume here, unlike the plug-in, so a paused tween stays paused until
    /// it is cancelled or its object is destroyed.
    /// </summary>
    public static void pause(GameObject gameObject) { foreach (LTDescr d in tweens) if (ReferenceEquals(d.gameObject, gameObject)) d.paused = true; }

    public static bool isTweening(GameObject gameObject) { return tweens.Exists(d => ReferenceEquals(d.gameObject, gameObject) && !d.paused); }

    // axis -1 tweens the whole vector; 0, 1 or 2 tweens that component alone and leaves the others as they are each frame.
    static LTDescr vector(GameObject gameObject, float time, Func<Transform, Vector3> get, Action<Transform, Vector3> set, Vector3 to, int axis)
    {
        Transform t = gameObject.transform;
        LTDescr d = add(gameObject, time);
        d.init = () =>
        {
            Vector3 from = get(t);
            return r =>
            {
                Vector3 v = from + (to - from) * r;
                if (axis >= 0)
                {
                    Vector3 now = get(t);
                    if (axis == 0) now.x = v.x; else if (axis == 1) now.y = v.y; else now.z = v.z;
                    v = now;
                }
                set(t, v);
            };
        };
        return d;
    }

    static LTDescr add(GameObject gameObject, float time)
    {
        if (runner == null)
        {
            GameObject holder = new GameObject("~LeanTween");
            holder.hideFlags = HideFlags.HideInHierarchy;
            UnityEngine.Object.DontDestroyOnLoad(holder);
            runner = holder.AddComponent<LeanTweenRunner>();
        }
        LTDescr d = new LTDescr(gameObject, time);
        tweens.Add(d);
        return d;
    }

    internal static void update()
    {
        foreach (LTDescr d in tweens.ToArray())
        {
            if (!tweens.Contains(d) || d.paused) continue;
            if (d.gameObject == null) { tweens.Remove(d); continue; }
            if (!d.step(d.useEstimatedTime ? Time.unscaledDeltaTime : Time.deltaTime)) continue;
            tweens.Remove(d);
            if (d.onComplete != null) d.onComplete();
            if (d.onCompleteObject != null) d.onCompleteObject(d.onCompleteParam);
        }
    }

    static Vector3 bezier(Vector3[] pts, float r)
    {
        int curves = pts.Length / 4;
        int i = Math.Min((int)(r * curves), curves - 1);
        float u = r * curves - i, v = 1f - u;
        return pts[4 * i] * (v * v * v) + pts[4 * i + 1] * (3f * v * v * u) + pts[4 * i + 2] * (3f * v * u * u) + pts[4 * i + 3] * (u * u * u);
    }

    internal static float ease(LeanTweenType type, float x)
    {
        if (x <= 0f) return 0f;
        if (x >= 1f) return 1f;
        const float back = 1.70158f;
        switch (type)
        {
            case LeanTweenType.easeOutQuad: return 1f - (1f - x) * (1f - x);
            case LeanTweenType.easeInBack: return x * x * ((back + 1f) * x - back);
            case LeanTweenType.easeOutBack: { float u = x - 1f; return u * u * ((back + 1f) * u + back) + 1f; }
            case LeanTweenType.easeInOutSine: return (float)(1.0 - Math.Cos(Math.PI * x)) / 2f;
            case LeanTweenType.easeInOutExpo: return x < 0.5f ? (float)Math.Pow(2, 20 * x - 10) / 2f : 1f - (float)Math.Pow(2, 10 - 20 * x) / 2f;
            case LeanTweenType.easeOutElastic: return (float)(Math.Pow(2, -10 * x) * Math.Sin((10 * x - 0.75) * 2 * Math.PI / 3) + 1);
            case LeanTweenType.easeSpring: return 1f - (float)(Math.Pow(1 - x, 2) * Math.Cos(3.5 * Math.PI * x));
            default: return x;
        }
    }
}

class LeanTweenRunner : MonoBehaviour
{
    void Update() { LeanTween.update(); }
}

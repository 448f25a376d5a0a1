// Stand-in for the iTween plug-in: move, rotate and scale tweens that run as a component on the tweened object over game time, with loops and an oncomplete message.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// The stub has only four of iTween's ease types, so any other name, such as spring, makes
    /// Enum.Parse throw in Launch.
    /// </summary>
    public enum EaseType { linear, easeOutExpo, easeInOutSine, easeInOutBounce }
    public enum LoopType { none, loop, pingPong }

    enum Kind { moveTo, moveBy, rotateTo, rotateBy, scaleTo }

    Kind kind;
    Hashtable args;
    bool local, started, backward;
    float time, delay, elapsed;
    EaseType easeType;
    LoopType loopType;
    Vector3 from, to;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        // An odd trailing key without a value is dropped here, while iTween itself reports an odd
        // argument count as an error.
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.moveTo); }
    public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, Kind.moveBy); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.rotateTo); }
    public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, Kind.rotateBy); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.scaleTo); }
    public static void ScaleTo(GameObject target, Vector3 scale, float time) { Launch(target, Hash("scale", scale, "time", time), Kind.scaleTo); }

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>()) tween.End();
    }

    public static void PutOnPath(GameObject target, Transform[] path, float percent)
    {
        Vector3[] points = new Vector3[path.Length];
        for (int i = 0; i < path.Length; i++) points[i] = path[i].position;
        PutOnPath(target, points, percent);
    }

    // Straight segments between the points; percent is of the whole length.
    public static void PutOnPath(GameObject target, Vector3[] path, float percent)
    {
        // The stub moves along straight lines, while iTween places the object on a smooth curve
        // through the points.
        float length = 0f;
        for (int i = 1; i < path.Length; i++) length += Vector3.Distance(path[i - 1], path[i]);
        float left = Math.Max(0f, Math.Min(1f, percent)) * length;
        Vector3 point = path[0];
        for (int i = 1; i < path.Length; i++)
        {
            float segment = Vector3.Distance(path[i - 1], path[i]);
            point = path[i];
            if (left <= segment) { if (segment > 0f) point = path[i - 1] + (path[i] - path[i - 1]) * (left / segment); break; }
            left -= segment;
        }
        target.transform.position = point;
    }

    // A new tween replaces a running one of the same kind on the object.
    static void Launch(GameObject target, Hashtable raw, Kind kind)
    {
        // Launch reads only time, delay, easetype, looptype, islocal, the oncomplete keys, the
        // target value and x, y and z. Other iTween keys, such as speed, onstart or onupdate, are
        // ignored here.
        Hashtable args = new Hashtable();
        foreach (DictionaryEntry entry in raw) args[entry.Key.ToString().ToLowerInvariant()] = entry.Value;
        foreach (iTween old in target.GetComponents<iTween>()) if (old.kind == kind) old.End();
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.local = args.Contains("islocal") && (bool)args["islocal"];
        tween.time = Number(args, "time", 1f);
        tween.delay = Number(args, "delay", 0f);
        tween.easeType = args.Contains("easetype") ? (EaseType)Enum.Parse(typeof(EaseType), args["easetype"].ToString(), true) : EaseType.easeOutExpo;
        tween.loopType = args.Contains("looptype") ? (LoopType)Enum.Parse(typeof(LoopType), args["looptype"].ToString(), true) : LoopType.none;
    }

    static float Number(Hashtable args, string key, float otherwise) { return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise; }

    void End()
    {
        enabled = false;
        Destroy(this);
    }

    void Begin()
    {
        bool rotation = kind == Kind.rotateTo || kind == Kind.rotateBy;
        from = kind == Kind.scaleTo ? transform.localScale : rotation ? (local ? transform.localEulerAngles : transform.eulerAngles) : (local ? transform.localPosition : transform.position);
        string key = kind == Kind.scaleTo ? "scale" : kind == Kind.rotateTo ? "rotation" : kind == Kind.moveTo ? "position" : "amount";
        bool by = kind == Kind.moveBy || kind == Kind.rotateBy;
        Vector3 value = by ? Vector3.zero : from;
        object given = args[key];
        if (given is Transform)
        {
            Transform t = (Transform)given;
            value = kind == Kind.scaleTo ? t.localScale : rotation ? (local ? t.localEulerAngles : t.eulerAngles) : (local ? t.localPosition : t.position);
        }
        else if (given != null) value = (Vector3)given;
        value = new Vector3(Number(args, "x", value.x), Number(args, "y", value.y), Number(args, "z", value.z));
        if (kind == Kind.moveBy) to = from + (local ? transform.localRotation : transform.rotation) * value;
        else if (kind == Kind.rotateBy) to = from + value * 360f;
        else if (kind == Kind.rotateTo) to = from + new Vector3(Shortest(from.x, value.x), Shortest(from.y, value.y), Shortest(from.z, value.z));
        else to = value;
    }

    static float Shortest(float from, float to)
    {
        float d = ((to - from) % 360f + 360f) % 360f;
        return d > 180f ? d - 360f : d;
    }

    void Update()
    {
        if (delay > 0f) { delay -= Time.deltaTime; return; }
        if (!started) { started = true; Begin(); }
        elapsed += Time.deltaTime;
        float r = time > 0f ? Math.Min(elapsed / time, 1f) : 1f;
        Apply(Ease(backward ? 1f - r : r));
        if (r < 1f) return;
        if (loopType != LoopType.none)
        {
            elapsed = 0f;
            if (loopType == LoopType.pingPong) backward = !backward;
            return;
        }
        End();
        if (args.Contains("oncomplete"))
        {
            GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
            target.SendMessage((string)args["oncomplete"], args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
        }
    }

    void Apply(float e)
    {
        Vector3 v = from + (to - from) * e;
        if (kind == Kind.scaleTo) transform.localScale = v;
        else if (kind == Kind.rotateTo || kind == Kind.rotateBy) { if (local) transform.localEulerAngles = v; else transform.eulerAngles = v; }
        else if (local) transform.localPosition = v;
        else transform.position = v;
    }

    float Ease(float x)
    {
        switch (easeType)
        {
            case EaseType.easeOutExpo: return x >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * x);
            case EaseType.easeInOutSine: return (float)(1.0 - Math.Cos(Math.PI * x)) / 2f;
            case EaseType.easeInOutBounce: return x < 0.5f ? (1f - Bounce(1f - 2f * x)) / 2f : (1f + Bounce(2f * x - 1f)) / 2f;
            default: return x;
        }
    }

    // Falls to 1 and bounces three times, each bounce lower.
    static float Bounce(float x)
    {
        const float n = 7.5625f, d = 2.75f;
        if (x < 1f / d) return n * x * x;
        if (x < 2f / d) { x -= 1.5f / d; return n * x * x + 0.75f; }
        if (x < 2.5f / d) { x -= 2.25f / d; return n * x * x + 0.9375f; }
        x -= 2.625f / d; return n * x * x + 0.984375f;
    }
}

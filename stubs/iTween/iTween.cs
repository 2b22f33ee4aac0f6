// Replacement for the iTween tween library, written from how the game's scripts call it: MoveTo,
// ScaleTo, ScaleFrom and RotateTo tween a transform over frames as a script on the tweened object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBounce, easeInBounce, easeInBack, easeOutSine, easeOutElastic }

    public enum LoopType { none, loop, pingPong }

    Hashtable args;
    string kind;
    bool from, local, paused, begun, back;
    float delay, time, elapsed;
    EaseType ease;
    LoopType loop;
    Vector3 start, end;

    // Keys are matched in any case.
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "position", args, false);

    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args, false);

    public static void ScaleFrom(GameObject target, Hashtable args) => Launch(target, "scale", args, true);

    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotation", args, false);

    public static void Pause(GameObject target)
    {
        foreach (var t in target.GetComponents<iTween>()) t.paused = true;
    }

    public static void Resume(GameObject target)
    {
        foreach (var t in target.GetComponents<iTween>()) t.paused = false;
    }

    static void Launch(GameObject target, string kind, Hashtable args, bool from)
    {
        var t = target.AddComponent<iTween>();
        t.args = args;
        t.kind = kind;
        t.from = from;
        t.local = args["islocal"] is true;
        t.delay = Number(args, "delay", 0);
        // Without an easetype the tween is linear here, while iTween's own default ease is
        // easeOutExpo.
        t.ease = args["easetype"] is EaseType e ? e : EaseType.linear;
        t.loop = args["looptype"] is LoopType l ? l : LoopType.none;
    }

    static float Number(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    void Update()
    {
        if (paused) return;
        if (!begun)
        {
            delay -= Time.deltaTime;
            if (delay > 1e-4f) return;
            Begin();
        }
        elapsed += Time.deltaTime;
        float p = time <= 0 ? 1 : Math.Min(elapsed / time, 1);
        float e = Ease(back ? 1 - p : p);
        // Rotation runs straight through the Euler values here, without the shortest-way wrap that
        // iTween's RotateTo applies.
        Set(p >= 1 ? (back ? start : end) : start + (end - start) * e);
        if (p < 1) return;
        // The end of every run, each loop and pingpong leg included, sends oncomplete.
        var method = args["oncomplete"] as string;
        // Only the method name is sent, and an oncompleteparams value is not passed on as iTween
        // would.
        if (!string.IsNullOrEmpty(method)) (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(method);
        elapsed = 0;
        if (loop == LoopType.pingPong) back = !back;
        else if (loop == LoopType.none)
        {
            enabled = false;
            Destroy(this);
        }
    }

    // Start values are read now, after the delay; a running tween of the same kind on this object stops.
    void Begin()
    {
        begun = true;
        foreach (var other in GetComponents<iTween>())
            if (other != this && other.begun && other.kind == kind)
            {
                other.enabled = false;
                Destroy(other);
            }
        Vector3 now = Get(), given = args[kind] is Vector3 v ? v : now;
        given = new Vector3(Number(args, "x", given.x), Number(args, "y", given.y), Number(args, "z", given.z));
        start = from ? given : now;
        end = from ? now : given;
        // The from value is applied only after the delay has run out, while iTween's ScaleFrom
        // sets it at the call.
        if (from) Set(start);
        Vector3 d = end - start;
        time = args.ContainsKey("speed")
            ? (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z) / Number(args, "speed", 1)
            : Number(args, "time", 1);
    }

    Vector3 Get() =>
        kind == "scale" ? transform.localScale
        : kind == "rotation" ? transform.eulerAngles
        : local ? transform.localPosition : transform.position;

    void Set(Vector3 v)
    {
        if (kind == "scale") transform.localScale = v;
        else if (kind == "rotation") transform.eulerAngles = v;
        else if (local) transform.localPosition = v;
        else transform.position = v;
    }

    float Ease(float p)
    {
        switch (ease)
        {
            case EaseType.easeOutBounce: return Bounce(p);
            case EaseType.easeInBounce: return 1 - Bounce(1 - p);
            case EaseType.easeInBack: return p * p * (2.70158f * p - 1.70158f);
            case EaseType.easeOutSine: return (float)Math.Sin(p * Math.PI / 2);
            case EaseType.easeOutElastic:
                return p <= 0 || p >= 1 ? p : (float)(Math.Pow(2, -10 * p) * Math.Sin((p - 0.075) * 2 * Math.PI / 0.3) + 1);
            default: return p;
        }
    }

    static float Bounce(float p)
    {
        if (p < 1 / 2.75f) return 7.5625f * p * p;
        if (p < 2 / 2.75f) return 7.5625f * (p -= 1.5f / 2.75f) * p + 0.75f;
        if (p < 2.5f / 2.75f) return 7.5625f * (p -= 2.25f / 2.75f) * p + 0.9375f;
        return 7.5625f * (p -= 2.625f / 2.75f) * p + 0.984375f;
    }
}

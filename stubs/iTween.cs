// Stand-in for the iTween tween library: MoveTo, RotateTo, ScaleTo and PunchPosition run over game
// time as a component on the tweened object, with delay, ease, ping-pong loops and oncomplete
// messages; Stop, Pause and Resume. Written from the game's calls, with only what they use.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, spring, easeInOutBack, easeInOutSine, easeInQuad, easeOutQuad, easeOutElastic }

    public enum LoopType { pingPong }

    string kind;
    Hashtable args;
    Vector3 from, to;
    float elapsed, delay, duration;
    bool begun, done;

    /// <summary>Pairs of key and value; keys match whatever their case.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, "move", args);
    }

    /// <summary>"z" in degrees; "speed" in degrees a second.</summary>
    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, "rotate", args);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, "scale", args);
    }

    /// <summary>Shakes the position by the given amounts and comes back to where it started.</summary>
    public static void PunchPosition(GameObject target, Hashtable args)
    {
        Launch(target, "punch", args);
    }

    public static void Stop(GameObject target)
    {
        foreach (var tween in target.GetComponents<iTween>()) tween.End();
    }

    public static void Pause(GameObject target)
    {
        foreach (var tween in target.GetComponents<iTween>()) tween.enabled = false;
    }

    public static void Resume(GameObject target)
    {
        foreach (var tween in target.GetComponents<iTween>()) tween.enabled = !tween.done;
    }

    /// <summary>
    /// A new tween replaces the running one of its kind, unless their arguments are all equal: then
    /// the new one is dropped. A tween that has reached its end is over when its oncomplete is sent.
    /// </summary>
    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (var running in target.GetComponents<iTween>())
        {
            if (running.done || running.kind != kind) continue;
            if (Same(running.args, args)) return;
            running.End();
        }
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.delay = Number(args, "delay", 0);
    }

    static bool Same(Hashtable a, Hashtable b)
    {
        if (a.Count != b.Count) return false;
        foreach (DictionaryEntry entry in a)
            if (!b.Contains(entry.Key) || !Equals(entry.Value, b[entry.Key])) return false;
        return true;
    }

    static float Number(Hashtable args, string key, float value)
    {
        return args.Contains(key) ? Convert.ToSingle(args[key]) : value;
    }

    void End()
    {
        done = true;
        enabled = false;
        Destroy(this);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (!begun) Begin();
        float t = duration > 0 ? Math.Min(1, (elapsed - delay) / duration) : 1;
        Apply(t);
        if (t < 1) return;
        if (!(args["looptype"] is LoopType.pingPong)) End();
        var message = args["oncomplete"] as string;
        var receiver = args["oncompletetarget"] as GameObject ?? gameObject;
        if (!string.IsNullOrEmpty(message) && receiver) receiver.SendMessage(message);
        if (done) return;
        (from, to) = (to, from);
        elapsed = delay;
    }

    /// <summary>Takes the start when the delay is over; "time", or else the distance over "speed", gives the length.</summary>
    void Begin()
    {
        begun = true;
        from = Current();
        if (kind == "punch") to = new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0));
        else if (args["position"] is Vector3 position) to = position;
        else to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
        float distance = (kind == "punch" ? to : to - from).magnitude;
        duration = args.Contains("time") ? Number(args, "time", 1) : args.Contains("speed") ? distance / Number(args, "speed", 1) : 1;
    }

    Vector3 Current()
    {
        if (kind == "rotate") return new Vector3(0, 0, transform.angle);
        if (kind == "scale") return transform.localScale;
        return args["islocal"] is true ? transform.localPosition : transform.position;
    }

    void Apply(float t)
    {
        var value = kind == "punch" ? from + to * (float)(Math.Sin(t * Math.PI * 6) * (1 - t)) : from + (to - from) * Ease(t);
        if (kind == "rotate") transform.angle = value.z;
        else if (kind == "scale") transform.localScale = value;
        else if (args["islocal"] is true) transform.localPosition = value;
        else transform.position = value;
    }

    float Ease(float t)
    {
        double s = 1.70158 * 1.525;
        switch (args["easetype"])
        {
            case EaseType.spring:
                return (float)(1 - Math.Cos(t * Math.PI * 4.5) * Math.Pow(1 - t, 2));
            case EaseType.easeInOutBack:
                return (float)(t < 0.5 ? Math.Pow(2 * t, 2) * ((s + 1) * 2 * t - s) / 2 : (Math.Pow(2 * t - 2, 2) * ((s + 1) * (2 * t - 2) + s) + 2) / 2);
            case EaseType.easeInOutSine:
                return (float)(1 - Math.Cos(Math.PI * t)) / 2;
            case EaseType.easeInQuad:
                return t * t;
            case EaseType.easeOutQuad:
                return 1 - (1 - t) * (1 - t);
            case EaseType.easeOutElastic:
                return t == 1 ? 1 : (float)(Math.Pow(2, -10 * t) * Math.Sin((10 * t - 0.75) * 2 * Math.PI / 3) + 1);
            default:
                return t;
        }
    }
}

// Stand-in for the LeanTween tweening asset: each call starts a tween (an LTDescr, whose setters chain) that
// carries a position, rotation angle or scale from its value at the call to the target over the given seconds
// and ends on the target, then calls onComplete; loops repeat (clamp) or go back and forth (ping-pong) until
// cancelled. A hidden runner object's Update drives them all, in scaled time or, with setUseEstimatedTime(true),
// in real time, so Time.timeScale 0 freezes only the former.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeInBack, easeOutBack, easeSpring }

public class LTDescr
{
    internal GameObject target;
    internal Vector3 from, to;
    internal Action<Vector3> apply;
    internal float time, passed;
    internal LeanTweenType ease;
    internal bool realTime, clamp, pingPong;
    public Action onComplete;

    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
    public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
    public LTDescr setUseEstimatedTime(bool useEstimatedTime) { realTime = useEstimatedTime; return this; }
    public LTDescr setLoopClamp() { clamp = true; return this; }
    public LTDescr setLoopPingPong() { pingPong = true; return this; }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static Runner runner;

    class Runner : MonoBehaviour
    {
        void Update() => LeanTween.Update();
    }

    public static LTDescr move(GameObject go, Vector3 to, float time) =>
        Add(go, go.transform.position, to, time, v => go.transform.position = v);
    public static LTDescr moveLocal(GameObject go, Vector3 to, float time) =>
        Add(go, go.transform.localPosition, to, time, v => go.transform.localPosition = v);
    public static LTDescr moveLocalX(GameObject go, float to, float time) =>
        Axis(go, go.transform.localPosition.x, to, time, v => { Vector3 p = go.transform.localPosition; p.x = v; go.transform.localPosition = p; });
    public static LTDescr moveLocalY(GameObject go, float to, float time) =>
        Axis(go, go.transform.localPosition.y, to, time, v => { Vector3 p = go.transform.localPosition; p.y = v; go.transform.localPosition = p; });
    public static LTDescr rotateX(GameObject go, float to, float time) => Rotate(go, 0, to, time);
    public static LTDescr rotateY(GameObject go, float to, float time) => Rotate(go, 1, to, time);
    public static LTDescr rotateZ(GameObject go, float to, float time) => Rotate(go, 2, to, time);
    public static LTDescr scale(GameObject go, Vector3 to, float time) =>
        Add(go, go.transform.localScale, to, time, v => go.transform.localScale = v);

    public static void cancel(GameObject go) => tweens.RemoveAll(t => t.target == go);

    // Turns the local Euler angle of one axis (0 x, 1 y, 2 z) to the given degrees; the other two stay as they were.
    static LTDescr Rotate(GameObject go, int axis, float to, float time)
    {
        Vector3 start = go.transform.localEulerAngles;
        float[] e = { start.x, start.y, start.z };
        return Axis(go, e[axis], to, time, v => { e[axis] = v; go.transform.localEulerAngles = new Vector3(e[0], e[1], e[2]); });
    }

    static LTDescr Axis(GameObject go, float from, float to, float time, Action<float> apply) =>
        Add(go, new Vector3(from, 0, 0), new Vector3(to, 0, 0), time, v => apply(v.x));

    static LTDescr Add(GameObject go, Vector3 from, Vector3 to, float time, Action<Vector3> apply)
    {
        if (!runner)
        {
            var host = new GameObject("~LeanTween") { hideFlags = HideFlags.HideAndDontSave };
            UnityEngine.Object.DontDestroyOnLoad(host);
            runner = host.AddComponent<Runner>();
        }
        var tween = new LTDescr { target = go, from = from, to = to, time = time, apply = apply };
        tweens.Add(tween);
        return tween;
    }

    static void Update()
    {
        foreach (LTDescr t in tweens.ToArray())
        {
            if (!tweens.Contains(t)) continue;
            if (!t.target) { tweens.Remove(t); continue; }
            t.passed += t.realTime ? Time.unscaledDeltaTime : Time.deltaTime;
            float ratio = t.time <= 0 ? 1 : t.passed / t.time;
            if (t.pingPong) ratio = Mathf.PingPong(ratio, 1);
            else if (t.clamp) ratio = Mathf.Repeat(ratio, 1);
            else if (ratio >= 1)
            {
                tweens.Remove(t);
                t.apply(t.to);
                try { t.onComplete?.Invoke(); }
                catch (Exception e) { Debug.LogException(e); }
                continue;
            }
            t.apply(Vector3.LerpUnclamped(t.from, t.to, Ease(t.ease, ratio)));
        }
    }

    static float Ease(LeanTweenType ease, float r)
    {
        const float s = 1.70158f;
        switch (ease)
        {
            case LeanTweenType.easeInBack: return r * r * ((s + 1) * r - s);
            case LeanTweenType.easeOutBack: r -= 1; return r * r * ((s + 1) * r + s) + 1;
            case LeanTweenType.easeSpring: return 1 - (1 - r) * (1 - r) * Mathf.Cos(r * 3.5f * Mathf.PI);
            default: return r;
        }
    }
}

// Stand-in for the iTween tweening asset: each tween is an iTween component on the moved object, whose Update
// carries the position, scale or rotation from its value at the call to the target over "time" seconds (linear,
// scaled time) and ends on the target. Keys read: position, scale, x/y/z (RotateBy: whole turns), time, islocal,
// looptype. A new tween of the same kind replaces the one running on that object; Stop removes them all.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, loop, pingPong }

    string kind;
    bool local;
    float time, elapsed;
    LoopType loopType;
    Vector3 from, to;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        bool local = args["islocal"] is bool b && b;
        Launch(target, "move", args, local ? target.transform.localPosition : target.transform.position, (Vector3)args["position"]);
    }

    public static void ScaleTo(GameObject target, Hashtable args) =>
        Launch(target, "scale", args, target.transform.localScale, (Vector3)args["scale"]);

    public static void RotateBy(GameObject target, Hashtable args)
    {
        Vector3 turns = new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0));
        Vector3 start = target.transform.localEulerAngles;
        Launch(target, "rotate", args, start, start + turns * 360);
    }

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>()) tween.End();
    }

    static float Number(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    static void Launch(GameObject target, string kind, Hashtable args, Vector3 from, Vector3 to)
    {
        foreach (iTween running in target.GetComponents<iTween>())
            if (running.kind == kind) running.End();
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.local = args["islocal"] is bool b && b;
        tween.time = Number(args, "time", 1);
        tween.loopType = args["looptype"] is LoopType l ? l : LoopType.none;
        tween.from = from;
        tween.to = to;
    }

    void End()
    {
        enabled = false;
        Destroy(this);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float ratio = time <= 0 ? 1 : elapsed / time;
        if (loopType == LoopType.loop) ratio = Mathf.Repeat(ratio, 1);
        else if (loopType == LoopType.pingPong) ratio = Mathf.PingPong(ratio, 1);
        Apply(Vector3.Lerp(from, to, ratio));
        if (loopType == LoopType.none && ratio >= 1) End();
    }

    void Apply(Vector3 value)
    {
        if (kind == "scale") transform.localScale = value;
        else if (kind == "rotate") transform.localEulerAngles = value;
        else if (local) transform.localPosition = value;
        else transform.position = value;
    }
}

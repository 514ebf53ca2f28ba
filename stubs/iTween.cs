// Small working replacement for iTween, the tweening library that HelicopterLanding uses: only
// Hash, RotateTo (with "z", "time", "islocal" and "looptype"), LoopType and Stop. It turns the
// object's local z angle to the given angle over the time, starting over while it loops.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, loop }

    float from, to, time, elapsed;
    LoopType loopType;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>The stand-in's rotation is always local, so "islocal" changes nothing.</summary>
    public static void RotateTo(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.from = target.transform.localEulerAngles.z;
        tween.to = Convert.ToSingle(args["z"]);
        tween.time = Convert.ToSingle(args["time"]);
        tween.loopType = args["looptype"] is LoopType l ? l : LoopType.none;
    }

    public static void Stop(GameObject target)
    {
        foreach (var tween in target.GetComponents<iTween>()) Destroy(tween);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (loopType == LoopType.loop && elapsed > time) elapsed -= time;
        float k = Math.Min(elapsed / time, 1);
        var angles = transform.localEulerAngles;
        angles.z = from + (to - from) * k;
        transform.localEulerAngles = angles;
        if (k >= 1 && loopType == LoopType.none) Destroy(this);
    }
}

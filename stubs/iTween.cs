// Stand-in for the iTween animation package: MoveFrom, StopByName, PunchScale and Hash. A tween is
// a component on its object that runs each frame while the object is active.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, spring }

    static readonly List<iTween> running = new List<iTween>();
    string tweenName;
    Vector3 from, to, punch;
    float time, delay, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    static iTween Add(GameObject target, Hashtable args)
    {
        var t = target.AddComponent<iTween>();
        t.tweenName = (string)args["name"];
        t.time = args.ContainsKey("time") ? (float)args["time"] : 1f;
        t.delay = args.ContainsKey("delay") ? (float)args["delay"] : 0f;
        running.Add(t);
        return t;
    }

    // The object jumps to "position" and moves back to where it was.
    public static void MoveFrom(GameObject target, Hashtable args)
    {
        var t = Add(target, args);
        t.to = target.transform.position;
        t.from = (Vector3)args["position"];
        target.transform.position = t.from;
    }

    // The scale is pushed by "amount" and shakes back to where it was.
    public static void PunchScale(GameObject target, Hashtable args)
    {
        var t = Add(target, args);
        t.to = target.transform.localScale;
        t.punch = (Vector3)args["amount"];
    }

    public static void StopByName(string name)
    {
        foreach (var t in running.ToArray())
            if (t.tweenName == name) t.Stop();
    }

    void Stop()
    {
        running.Remove(this);
        gameObject.RemoveComponent(this);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        float k = Mathf.Clamp01((elapsed - delay) / time);
        if (punch.x != 0 || punch.y != 0 || punch.z != 0)
            transform.localScale = to + punch * ((1 - k) * Mathf.Sin(k * 6 * 3.14159f));
        else
            transform.position = Vector3.Lerp(from, to, k);
        if (k >= 1) Stop();
    }
}

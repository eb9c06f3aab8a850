// Replacement for the iTween tween library, written from the game's calls: MoveTo, ScaleTo and RotateTo move
// the object frame by frame as a component of it, with the keys the scripts pass. Not iTween's code.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeOutElastic,
        easeInOutCirc
    }

    enum Kind
    {
        Move,
        Scale,
        Rotate
    }

    Kind kind;
    Hashtable args;
    float launched, began = -1, duration;
    Vector3 from, to;

    /// <summary>Key and value pairs; keys are read whatever their case.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, Kind.Move, args);
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, Kind.Scale, args);
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, Kind.Rotate, args);

    public static void Stop(GameObject target)
    {
        foreach (iTween t in target.GetComponents<iTween>())
        {
            Destroy(t);
        }
    }

    static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.launched = Time.time;
    }

    bool local => kind != Kind.Move || args["islocal"] is true;

    Vector3 value
    {
        get => kind == Kind.Scale ? transform.localScale : kind == Kind.Rotate ? transform.localEulerAngles : local ? transform.localPosition : transform.position;
        set
        {
            if (kind == Kind.Scale) transform.localScale = value;
            else if (kind == Kind.Rotate) transform.localEulerAngles = value;
            else if (local) transform.localPosition = value;
            else transform.position = value;
        }
    }

    float Number(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    void Update()
    {
        if (began < 0)
        {
            if (Time.time - launched < Number("delay", 0) - 1e-4f)
            {
                return;
            }
            // Once started, a tween replaces those of its kind launched before it on the object.
            foreach (iTween other in gameObject.GetComponents<iTween>().Where(o => o != this && o.kind == kind && o.launched <= launched))
            {
                Destroy(other);
            }
            // The first frame after the start already counts, so a very short tween ends at once.
            began = Time.time - Time.deltaTime;
            from = value;
            to = args["position"] is Vector3 p ? p : new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
            duration = args.ContainsKey("time") ? Number("time", 1) : args.ContainsKey("speed") ? Vector3.Distance(from, to) / Number("speed", 1) : 1;
        }
        float t = duration <= 0 ? 1 : Mathf.Clamp01((Time.time - began) / duration);
        float e = Ease(t);
        value = from + (to - from) * e;
        if (t < 1)
        {
            return;
        }
        if (string.Equals(args["looptype"]?.ToString(), "pingPong", StringComparison.OrdinalIgnoreCase))
        {
            (from, to) = (to, from);
            began = Time.time;
            return;
        }
        Destroy(this);
        if (args["oncomplete"] is string message)
        {
            (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(message);
        }
    }

    float Ease(float t)
    {
        // Without an easetype key this stub eases linearly. iTween's own default ease is
        // easeOutExpo, so tweens that pass no easetype follow a different curve here.
        object ease = args["easetype"] ?? EaseType.linear;
        switch (ease as EaseType? ?? (EaseType)Enum.Parse(typeof(EaseType), ease.ToString(), true))
        {
            case EaseType.easeOutElastic:
                return t <= 0 || t >= 1 ? t : (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * 2 * Math.PI / 3) + 1);
            case EaseType.easeInOutCirc:
                return t < 0.5f ? (1 - (float)Math.Sqrt(1 - 4 * t * t)) / 2 : (1 + (float)Math.Sqrt(1 - (2 * t - 2) * (2 * t - 2))) / 2;
            default:
                return t;
        }
    }
}

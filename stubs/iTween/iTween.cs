// Stand-in for iTween.
using System.Collections;
using UnityEngine;

/// <summary>
/// A move or scale tween that lives on its target as a component for the length of the move,
/// then sends its onComplete method by name to onCompleteTarget (the target itself by default).
/// </summary>
public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutSine, easeOutBack }

    bool scale;
    Vector3 from, to;
    float time = 1f, elapsed;
    EaseType ease = EaseType.linear;
    string onComplete;
    GameObject onCompleteTarget;

    /// <summary>Moves the target's world position to "position" in "time" seconds.</summary>
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }

    /// <summary>Scales the target's local scale to "scale" in "time" seconds.</summary>
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, true); }

    /// <summary>Key, value, key, value... into a table.</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    static void Launch(GameObject target, Hashtable args, bool scale)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.scale = scale;
        tween.from = scale ? target.transform.localScale : target.transform.position;
        tween.to = (Vector3)args[scale ? "scale" : "position"];
        if (args.ContainsKey("time")) tween.time = (float)args["time"];
        if (args.ContainsKey("easeType")) tween.ease = (EaseType)args["easeType"];
        tween.onComplete = args["onComplete"] as string;
        tween.onCompleteTarget = args.ContainsKey("onCompleteTarget") ? (GameObject)args["onCompleteTarget"] : target;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
        Vector3 value = t >= 1f ? to : from + (to - from) * Eased(t);
        if (scale) transform.localScale = value; else transform.position = value;
        if (t < 1f) return;
        Destroy(this);
        if (onComplete != null && onCompleteTarget != null) onCompleteTarget.SendMessage(onComplete);
    }

    float Eased(float t)
    {
        switch (ease)
        {
            case EaseType.easeOutSine: return Mathf.Sin(t * Mathf.PI / 2f);
            case EaseType.easeOutBack: return 1f + 2.70158f * Mathf.Pow(t - 1f, 3f) + 1.70158f * Mathf.Pow(t - 1f, 2f);
            default: return t;
        }
    }
}

// Stand-in for NGUI's tweens (UITweener, TweenFill, TweenAlpha, TweenPosition, TweenScale).
using UnityEngine;

/// <summary>
/// Base of the tweens: plays while enabled, on unscaled time. A Once tween stops and disables itself
/// at the end, leaving its value exactly at `to`; Loop starts over; PingPong turns back at each end.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    public Style style = Style.Once;
    public float duration = 1f;
    /// <summary>What the scene wires to the tween's end (NGUI's On Finished); called when a Once tween ends.</summary>
    public System.Action onFinished;
    float factor;
    float direction = 1f;

    public void ResetToBeginning()
    {
        factor = 0f;
        direction = 1f;
        Sample(0f);
    }

    public void PlayForward()
    {
        direction = 1f;
        enabled = true;
    }

    void Update()
    {
        factor += (duration > 0f ? Time.unscaledDeltaTime / duration : 1f) * direction;
        if (style == Style.Loop && factor >= 1f) factor -= Mathf.Floor(factor);
        if (style == Style.PingPong && (factor > 1f || factor < 0f))
        {
            factor = factor > 1f ? 2f - factor : -factor;
            direction = -direction;
        }
        factor = Mathf.Clamp01(factor);
        Sample(factor);
        if (style == Style.Once && factor >= 1f)
        {
            enabled = false;
            if (onFinished != null) onFinished();
        }
    }

    /// <summary>Sets the tweened value for the given factor (0 = from, 1 = to).</summary>
    protected abstract void Sample(float f);

    protected static float Lerp(float a, float b, float f) { return f >= 1f ? b : a + (b - a) * f; }

    protected static Vector3 Lerp(Vector3 a, Vector3 b, float f) { return f >= 1f ? b : a + (b - a) * f; }
}

/// <summary>Tweens the fill of the UISprite on the same object.</summary>
public class TweenFill : UITweener
{
    public float from;
    public float to = 1f;

    protected override void Sample(float f) { GetComponent<UISprite>().fillAmount = Lerp(from, to, f); }
}

/// <summary>Tweens the alpha of the UILabel on the same object.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void Sample(float f) { GetComponent<UILabel>().alpha = Lerp(from, to, f); }
}

/// <summary>Tweens the local position.</summary>
public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Sample(float f) { transform.localPosition = Lerp(from, to, f); }
}

/// <summary>Tweens the local scale.</summary>
public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void Sample(float f) { transform.localScale = Lerp(from, to, f); }
}

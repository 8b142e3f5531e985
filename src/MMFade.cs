/*
 * Coroutines that fade a UI element, sprite material or canvas group from its current alpha to a
 * given value over a duration in seconds. Each one advances a 0-to-1 parameter t by deltaTime
 * divided by duration per frame and eases the alpha with SmoothStep, so a 0.2-second fade spans
 * about 12 frames at 60 fps. The colour fades take the target RGB at once and fade only alpha.
 * Each coroutine stops quietly if its target is null at the start or destroyed mid-fade. Because
 * deltaTime is scaled, a fade does not advance while timeScale is 0.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public static class MMFade
{
	public static IEnumerator FadeImage(UI2DSprite target, float duration, Color color)
	{
		if (target == null)
		{
			yield break;
		}
		// The start alpha is read once, so changes made to the target during the fade are
		// overwritten.
		float alpha = target.color.a;
		float t = 0f;
		while (t < 1f)
		{
			if (target == null)
			{
				yield break;
			}
			Color newColor = new Color(color.r, color.g, color.b, Mathf.SmoothStep(alpha, color.a, t));
			target.color = newColor;
			yield return null;
			// t grows after the yield, so the first frame shows the start alpha.
			t += Time.deltaTime / duration;
		}
		// The loop leaves with t at or past 1, so the exact target colour is set last.
		target.color = color;
	}

	public static IEnumerator FadeImage(UnityEngine.UI.Image target, float duration, Color color)
	{
		if (target == null)
		{
			yield break;
		}
		float alpha = target.color.a;
		float t = 0f;
		while (t < 1f)
		{
			if (target == null)
			{
				yield break;
			}
			Color newColor = new Color(color.r, color.g, color.b, Mathf.SmoothStep(alpha, color.a, t));
			target.color = newColor;
			yield return null;
			t += Time.deltaTime / duration;
		}
		target.color = color;
	}

	public static IEnumerator FadeText(Text target, float duration, Color color)
	{
		if (target == null)
		{
			yield break;
		}
		float alpha = target.color.a;
		float t = 0f;
		while (t < 1f)
		{
			if (target == null)
			{
				yield break;
			}
			Color newColor = new Color(color.r, color.g, color.b, Mathf.SmoothStep(alpha, color.a, t));
			target.color = newColor;
			yield return null;
			t += Time.deltaTime / duration;
		}
		target.color = color;
	}

	public static IEnumerator FadeSprite(SpriteRenderer target, float duration, Color color)
	{
		if (target == null)
		{
			yield break;
		}
		// The colour lives on the renderer's material, not on the sprite tint.
		float alpha = target.material.color.a;
		float t = 0f;
		while (t < 1f)
		{
			if (target == null)
			{
				yield break;
			}
			Color newColor = new Color(color.r, color.g, color.b, Mathf.SmoothStep(alpha, color.a, t));
			target.material.color = newColor;
			t += Time.deltaTime / duration;
			yield return null;
		}
		// SmoothStep clamps t to 1 here, so this sets the target alpha.
		Color finalColor = new Color(color.r, color.g, color.b, Mathf.SmoothStep(alpha, color.a, t));
		target.material.color = finalColor;
	}

	public static IEnumerator FadeCanvasGroup(CanvasGroup target, float duration, float targetAlpha)
	{
		if (target == null)
		{
			yield break;
		}
		float currentAlpha = target.alpha;
		float t = 0f;
		while (t < 1f)
		{
			if (target == null)
			{
				yield break;
			}
			float newAlpha = Mathf.SmoothStep(currentAlpha, targetAlpha, t);
			target.alpha = newAlpha;
			t += Time.deltaTime / duration;
			yield return null;
		}
		target.alpha = targetAlpha;
	}
}

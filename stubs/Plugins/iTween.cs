// Stand-in for the iTween tweening plug-in: moveTo, scaleTo, rotateBy and fadeTo over time after a delay,
// run by a component on the target.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EasingType { linear, easeOutCubic, easeInCirc }

	private class Tween
	{
		public Func<float> read;
		public Action<float, float> apply;
		public float time, delay, elapsed, done;
		public EasingType easing;
		public bool begun;
	}

	private readonly List<Tween> tweens = new List<Tween>();

	public static void moveTo(GameObject target, float time, float delay, Vector3 position, EasingType easing = EasingType.linear)
	{
		Vector3 start = Vector3.zero;
		// Moves localPosition with linear easing by default, where iTween's moveTo works in world
		// space unless islocal is set and defaults to easeOutExpo.
		Begin(target, time, delay, easing, () => { start = target.transform.localPosition; return 0f; },
			(t, _) => target.transform.localPosition = Vector3.Lerp(start, position, t));
	}

	public static void scaleTo(GameObject target, float time, float delay, Vector3 scale, EasingType easing = EasingType.linear)
	{
		Vector3 start = Vector3.zero;
		Begin(target, time, delay, easing, () => { start = target.transform.localScale; return 0f; },
			(t, _) => target.transform.localScale = Vector3.Lerp(start, scale, t));
	}

	/// <summary>Turns by the amount in whole turns about each axis.</summary>
	public static void rotateBy(GameObject target, float time, float delay, Vector3 amount, EasingType easing = EasingType.linear)
	{
		Begin(target, time, delay, easing, () => 0f, (t, last) => target.transform.Rotate(amount * (360f * (t - last))));
	}

	/// <summary>Fades the alpha of the renderer's material, else the GUIText's font material, else the GUITexture.</summary>
	public static void fadeTo(GameObject target, float time, float delay, float alpha, EasingType easing = EasingType.linear)
	{
		// Only the target's own alpha changes, where iTween's fadeTo also fades the children
		// unless includechildren is false.
		float start = 0f;
		Begin(target, time, delay, easing, () => start = GetAlpha(target), (t, _) => SetAlpha(target, start + (alpha - start) * t));
	}

	private static float GetAlpha(GameObject target)
	{
		if (target.renderer != null) return target.renderer.material.color.a;
		if (target.guiText != null) return target.guiText.font.material.color.a;
		return target.guiTexture != null ? target.guiTexture.color.a : 1f;
	}

	private static void SetAlpha(GameObject target, float alpha)
	{
		if (target.renderer != null) target.renderer.material.color = WithAlpha(target.renderer.material.color, alpha);
		else if (target.guiText != null) target.guiText.font.material.color = WithAlpha(target.guiText.font.material.color, alpha);
		else if (target.guiTexture != null) target.guiTexture.color = WithAlpha(target.guiTexture.color, alpha);
	}

	private static Color WithAlpha(Color color, float alpha) { color.a = alpha; return color; }

	private static void Begin(GameObject target, float time, float delay, EasingType easing, Func<float> read, Action<float, float> apply)
	{
		var tween = new Tween { time = time, delay = delay, easing = easing, read = read, apply = apply };
		if (time <= 0f && delay <= 0f)
		{
			Advance(tween, 0f);
			return;
		}
		var runner = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		runner.tweens.Add(tween);
	}

	void Update()
	{
		tweens.RemoveAll(tween => Advance(tween, Time.deltaTime));
	}

	/// <summary>Moves the tween on; true once it has ended.</summary>
	private static bool Advance(Tween tween, float deltaTime)
	{
		tween.elapsed += deltaTime;
		if (tween.elapsed < tween.delay) return false;
		if (!tween.begun)
		{
			tween.begun = true;
			tween.read();
		}
		float t = tween.time <= 0f ? 1f : Math.Min(1f, (tween.elapsed - tween.delay) / tween.time);
		float eased = tween.easing == EasingType.easeOutCubic ? 1f - (1f - t) * (1f - t) * (1f - t)
			: tween.easing == EasingType.easeInCirc ? 1f - (float)Math.Sqrt(1f - t * t) : t;
		tween.apply(eased, tween.done);
		tween.done = eased;
		return t >= 1f;
	}
}

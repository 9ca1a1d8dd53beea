// Stand-in for the LeanTween tweening library: tweens of a GameObject's local x and y, scale (or its y) and alpha, of a value, and delayed calls, run on the engine's frames; easing is linear.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType { notUsed = 0, linear = 1, easeOutCubic = 2, easeOutBounce = 3, easeInQuad = 4, easeOutQuad = 5, easeInOutQuad = 6, easeInExpo = 7, easeOutExpo = 8 }

/// <summary>A running tween; its onComplete action runs once the tween reaches its end.</summary>
public class LTDescr
{
	internal GameObject m_Target;
	internal float m_From, m_To, m_Start, m_Time;
	internal Action<float> m_Apply;
	internal Action m_OnComplete;
	internal Action<float> m_OnUpdate;
	internal Action m_OnStart;
	static int s_NextId = 1;
	public readonly int uniqueId = s_NextId++;

	public LTDescr setEase(LeanTweenType easeType) { return this; }
	public LTDescr setEaseOutBounce() { return this; }
	public LTDescr setEaseOutCubic() { return this; }

	public LTDescr setOnUpdate(Action<float> onUpdate)
	{
		m_OnUpdate = onUpdate;
		return this;
	}

	/// <summary>onStart runs once, when the tween starts (after its delay).</summary>
	public LTDescr setOnStart(Action onStart)
	{
		m_OnStart = onStart;
		return this;
	}

	public LTDescr setOnComplete(Action onComplete)
	{
		m_OnComplete = onComplete;
		return this;
	}

	/// <summary>The tween starts delay seconds later.</summary>
	public LTDescr setDelay(float delay)
	{
		m_Start += delay;
		return this;
	}

	/// <summary>The target object is destroyed once the tween ends.</summary>
	public LTDescr setDestroyOnComplete(bool doesDestroy)
	{
		if(doesDestroy)
		{
			Action done = m_OnComplete;
			GameObject target = m_Target;
			m_OnComplete = () => { if(done != null) done(); UnityEngine.Object.Destroy(target); };
		}
		return this;
	}
}

public class LeanTween : MonoBehaviour
{
	static readonly List<LTDescr> s_Tweens = new List<LTDescr>();
	static LeanTween s_Runner;

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		Vector3 from = t.localScale;
		return Add(gameObject, 0f, 1f, time, k => { t.localScale = new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k); });
	}

	/// <summary>Runs from from to to over time, giving each step to setOnUpdate.</summary>
	public static LTDescr value(GameObject gameObject, float from, float to, float time)
	{
		return Add(gameObject, from, to, time, v => { });
	}

	public static LTDescr value(float from, float to, float time)
	{
		return value(null, from, to, time);
	}

	/// <summary>Calls onComplete after delayTime seconds (tied to gameObject, which cancel stops).</summary>
	public static LTDescr delayedCall(GameObject gameObject, float delayTime, Action onComplete)
	{
		return Add(gameObject, 0f, 1f, delayTime, k => { }).setOnComplete(onComplete);
	}

	public static LTDescr delayedCall(float delayTime, Action callback)
	{
		return delayedCall(null, delayTime, callback);
	}

	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		Vector3 from = t.localPosition;
		return Add(gameObject, 0f, 1f, time, f => { t.localPosition = new Vector3(from.x + (to.x - from.x) * f, from.y + (to.y - from.y) * f, from.z + (to.z - from.z) * f); });
	}

	public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, t.localPosition.x, to, time, x => { Vector3 p = t.localPosition; p.x = x; t.localPosition = p; });
	}

	/// <summary>Fades the text on the object to the alpha to.</summary>
	public static LTDescr alphaText(RectTransform rectTransform, float to, float time)
	{
		return alpha(rectTransform.gameObject, to, time);
	}

	public static LTDescr alpha(RectTransform rectTransform, float to, float time)
	{
		return alpha(rectTransform.gameObject, to, time);
	}

	/// <summary>Stops the object's tweens; with callOnComplete their onComplete runs.</summary>
	public static void cancel(GameObject gameObject, bool callOnComplete)
	{
		List<LTDescr> stopped = s_Tweens.FindAll(d => ReferenceEquals(d.m_Target, gameObject));
		cancel(gameObject);
		if(callOnComplete) foreach(LTDescr d in stopped) if(d.m_OnComplete != null) d.m_OnComplete();
	}

	public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, t.localPosition.y, to, time, y => { Vector3 p = t.localPosition; p.y = y; t.localPosition = p; });
	}

	/// <summary>Fades the colours of the object's graphics (texts and images) to the alpha to.</summary>
	public static LTDescr alpha(GameObject gameObject, float to, float time)
	{
		Graphic[] graphics = gameObject.GetComponents<Graphic>();
		float from = graphics.Length > 0 ? graphics[0].color.a : 1f;
		return Add(gameObject, from, to, time, a =>
		{
			foreach(Graphic g in graphics)
			{
				Color c = g.color;
				c.a = a;
				g.color = c;
			}
		});
	}

	/// <summary>Stops the object's tweens where they are; their onComplete does not run.</summary>
	public static void cancel(GameObject gameObject)
	{
		s_Tweens.RemoveAll(d => ReferenceEquals(d.m_Target, gameObject));
	}

	public static LTDescr scaleY(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, t.localScale.y, to, time, y => { Vector3 s = t.localScale; s.y = y; t.localScale = s; });
	}

	public static bool isTweening(GameObject gameObject)
	{
		return s_Tweens.Exists(d => ReferenceEquals(d.m_Target, gameObject));
	}

	static LTDescr Add(GameObject target, float from, float to, float time, Action<float> apply)
	{
		if(s_Runner == null)
		{
			GameObject runner = new GameObject("~LeanTween");
			DontDestroyOnLoad(runner);
			s_Runner = runner.AddComponent<LeanTween>();
		}
		target = target ?? s_Runner.gameObject;
		LTDescr d = new LTDescr { m_Target = target, m_From = from, m_To = to, m_Start = Time.realtimeSinceStartup, m_Time = time, m_Apply = apply };
		s_Tweens.Add(d);
		return d;
	}

	void Update()
	{
		foreach(LTDescr d in s_Tweens.ToArray())
		{
			if(d.m_Target == null) { s_Tweens.Remove(d); continue; }
			if(d.m_OnStart != null && Time.realtimeSinceStartup >= d.m_Start) { Action start = d.m_OnStart; d.m_OnStart = null; start(); }
			float k = d.m_Time <= 0f ? 1f : Math.Min(1f, (Time.realtimeSinceStartup - d.m_Start) / d.m_Time);
			float current = d.m_From + (d.m_To - d.m_From) * k;
			d.m_Apply(current);
			if(d.m_OnUpdate != null) d.m_OnUpdate(current);
			if(k < 1f || !s_Tweens.Remove(d)) continue;
			if(d.m_OnComplete != null) d.m_OnComplete();
		}
	}

	public static LTDescr scaleX(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, t.localScale.x, to, time, x => { Vector3 s = t.localScale; s.x = x; t.localScale = s; });
	}
}

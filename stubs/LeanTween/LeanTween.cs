// Stand-in for the LeanTween tweening library: tweens of a GameObject's local x, y and alpha, and delayed calls, run on the
// engine's frames.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>A running tween; its onComplete action runs once the tween reaches its end.</summary>
public class LTDescr
{
	internal GameObject m_Target;
	internal float m_From, m_To, m_Start, m_Time;
	internal Action<float> m_Apply;
	internal Action m_OnComplete;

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

	/// <summary>Only the end point matters here: the curve is linear.</summary>
	public LTDescr setEase(LeanTweenType easeType)
	{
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

public enum LeanTweenType
{
	notUsed, linear, easeOutQuad, easeInQuad, easeInOutQuad}

public class LeanTween : MonoBehaviour
{
	static readonly List<LTDescr> s_Tweens = new List<LTDescr>();
	static LeanTween s_Runner;

	public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, t.localPosition.y, to, time, y => { Vector3 p = t.localPosition; p.y = y; t.localPosition = p; });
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

	/// <summary>Calls onComplete after delayTime seconds (tied to gameObject, which cancel stops).</summary>
	public static LTDescr delayedCall(GameObject gameObject, float delayTime, Action onComplete)
	{
		return Add(gameObject, 0f, 1f, delayTime, k => { }).setOnComplete(onComplete);
	}

	public static LTDescr delayedCall(float delayTime, Action onComplete)
	{
		return delayedCall(Runner().gameObject, delayTime, onComplete);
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

	static LeanTween Runner()
	{
		if(s_Runner == null)
		{
			GameObject runner = new GameObject("~LeanTween");
			DontDestroyOnLoad(runner);
			s_Runner = runner.AddComponent<LeanTween>();
		}
		return s_Runner;
	}

	static LTDescr Add(GameObject target, float from, float to, float time, Action<float> apply)
	{
		Runner();
		LTDescr d = new LTDescr { m_Target = target, m_From = from, m_To = to, m_Start = Time.realtimeSinceStartup, m_Time = time, m_Apply = apply };
		s_Tweens.Add(d);
		return d;
	}

	void Update()
	{
		foreach(LTDescr d in s_Tweens.ToArray())
		{
			if(d.m_Target == null) { s_Tweens.Remove(d); continue; }
			float k = d.m_Time <= 0f ? 1f : Math.Min(1f, (Time.realtimeSinceStartup - d.m_Start) / d.m_Time);
			d.m_Apply(d.m_From + (d.m_To - d.m_From) * k);
			if(k < 1f || !s_Tweens.Remove(d)) continue;
			if(d.m_OnComplete != null) d.m_OnComplete();
		}
	}
}

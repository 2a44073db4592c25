// Stand-in for the NGUI plug-in: tweens (UITweener, TweenPosition, TweenScale, TweenAlpha).
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float mFactor;
	bool mForward = true;

	public float tweenFactor { get { return mFactor; } set { mFactor = Math.Clamp(value, 0f, 1f); OnUpdate(mFactor); } }

	/// <summary>
	/// Unlike NGUI's tweener, motion here is always linear and plays once, with no delay, animation
	/// curve, loop or ping-pong style.
	/// </summary>
	void Update()
	{
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		tweenFactor = mFactor + (mForward ? step : -step);
		if (mForward ? mFactor < 1f : mFactor > 0f) return;
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	public void Play() { Play(true); }
	public void Play(bool forward) { mForward = forward; enabled = true; }
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }
	public void ResetToBeginning() { tweenFactor = mForward ? 0f : 1f; }

	protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public void SetStartToCurrentValue() { from = transform.localPosition; }
	public void SetEndToCurrentValue() { to = transform.localPosition; }
	protected override void OnUpdate(float factor) { transform.localPosition = from + (to - from) * factor; }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor) { transform.localScale = from + (to - from) * factor; }
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	float mValue = 1f;
	UIRect mRect;

	UIRect rect { get { if (mRect == null) { mRect = GetComponent<UIRect>(); if (mRect == null) mRect = GetComponentInChildren<UIRect>(); } return mRect; } }

	public float value
	{
		get { return rect != null ? rect.alpha : mValue; }
		set { mValue = value; if (rect != null) rect.alpha = value; }
	}

	protected override void OnUpdate(float factor) { value = from + (to - from) * factor; }
}

// Stand-in for the NGUI plug-in: UIButton and EventDelegate (a tap arrives as the OnClick message).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public class EventDelegate
{
	MonoBehaviour mTarget;
	string mMethodName;

	public EventDelegate(MonoBehaviour target, string methodName) { mTarget = target; mMethodName = methodName; }

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray()) if (d != null) d.Call();
	}

	void Call()
	{
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return;
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (Type t = mTarget.GetType(); t != null; t = t.BaseType)
		{
			MethodInfo m = t.GetMethod(mMethodName, flags, null, Type.EmptyTypes, null);
			if (m == null) continue;
			try { m.Invoke(m.IsStatic ? null : mTarget, null); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			return;
		}
		throw new MissingMethodException(mTarget.GetType().Name, mMethodName);
	}
}

/// <summary>
/// NGUI's UIButton also switches to hover, pressed and disabled colours and sprites; here the
/// target widget changes only through defaultColor and normalSprite.
/// </summary>
public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	Color mDefaultColor = Color.white;
	string mNormalSprite;

	public Color defaultColor
	{
		get { return mDefaultColor; }
		set { mDefaultColor = value; UIWidget w = Target<UIWidget>(); if (w != null) w.color = value; }
	}

	public string normalSprite
	{
		get { return mNormalSprite; }
		set { mNormalSprite = value; UISprite s = Target<UISprite>(); if (s != null) s.spriteName = value; }
	}

	T Target<T>() where T : UIWidget { T w = GetComponent<T>(); return w != null ? w : GetComponentInChildren<T>(); }

	void OnClick() { if (enabled) EventDelegate.Execute(onClick); }
}

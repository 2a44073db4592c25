// Stand-in for the NGUI plug-in: TypewriterEffect (reveals a UILabel's text a few characters at a time;
// on a label with no text it waits for text).
using System;
using System.Collections.Generic;
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 20;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	UILabel mLabel;
	bool mActive;
	float mShown;

	public bool isActive { get { return mActive; } }

	UILabel label { get { if (mLabel == null) mLabel = GetComponent<UILabel>(); return mLabel; } }

	void OnEnable() { Begin(); }

	void Update()
	{
		if (!mActive) return;
		if (label == null) { Finish(); return; }
		if (label.printedLength == 0) return;
		mShown += Math.Max(charsPerSecond, 1) * Time.deltaTime;
		if ((int)mShown < label.printedLength) label.shownChars = (int)mShown;
		else Finish();
	}

	public void Finish()
	{
		if (label != null) label.shownChars = -1;
		if (!mActive) return;
		mActive = false;
		EventDelegate.Execute(onFinished);
	}

	public void ResetToBeginning() { Finish(); Begin(); }

	void Begin()
	{
		mActive = true;
		mShown = 0f;
		if (label != null) label.shownChars = 0;
	}
}

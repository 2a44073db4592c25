// Stand-in for the NGUI plug-in: UIGrid, UISlider and UIRoot.
using System;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public int maxPerLine;

	void Update()
	{
		int x = 0, y = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeSelf) continue;
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * x, -cellHeight * y, z) : new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; y++; }
		}
		enabled = false;
	}
}

public class UISlider : MonoBehaviour
{
	float mValue = 1f;
	/// <summary>
	/// NGUI's slider also redraws its thumb and foreground and fires onChange; here value only
	/// clamps.
	/// </summary>
	public float value { get { return mValue; } set { mValue = Math.Clamp(value, 0f, 1f); } }
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
}

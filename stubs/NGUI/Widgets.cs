// Stand-in for the NGUI plug-in: widgets (UIRect, UIWidget, UIBasicSprite, UISprite, UILabel) and atlases (UIAtlas, UISpriteData).
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	/// <summary>
	/// finalAlpha here just copies alpha; NGUI multiplies in the alpha of parent rects.
	/// </summary>
	public float finalAlpha = 1f;
	float mAlpha = 1f;
	public virtual float alpha { get { return mAlpha; } set { mAlpha = value; finalAlpha = value; } }
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
	public int depth;
	public Pivot pivot = Pivot.Center;
	public override float alpha { get { return color.a; } set { color.a = value; finalAlpha = value; } }
}

public class UIBasicSprite : UIWidget
{
	public enum Flip { Nothing, Horizontally, Vertically, Both }
	public Flip flip = Flip.Nothing;
}

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas;
	public string spriteName;
}

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, Outline8 }
	public Color gradientTop = Color.white;
	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
	public Font trueTypeFont;
	public Effect effectStyle = Effect.None;
	string mText = "";
	internal int shownChars = -1;

	public string text { get { return mText; } set { mText = value ?? ""; } }

	public string visibleText
	{
		get
		{
			if (shownChars < 0) return mText;
			int i = 0, n = 0;
			while (i < mText.Length)
			{
				int tag = TagLength(mText, i);
				if (tag > 0) { i += tag; continue; }
				if (n == shownChars) break;
				n++; i++;
			}
			return mText.Substring(0, i);
		}
	}

	internal int printedLength
	{
		get
		{
			int n = 0;
			for (int i = 0; i < mText.Length; n++) { int tag; while ((tag = TagLength(mText, i)) > 0) i += tag; if (i >= mText.Length) break; i++; }
			return n;
		}
	}

	/// <summary>
	/// Only [-] and six- or eight-digit hex colour tags count as markup here; NGUI also hides tags
	/// such as [b], [i], [u] and [url=...].
	/// </summary>
	static int TagLength(string s, int i)
	{
		if (i >= s.Length || s[i] != '[') return 0;
		if (string.CompareOrdinal(s, i, "[-]", 0, 3) == 0) return 3;
		foreach (int len in new[] { 6, 8 })
		{
			if (i + len + 1 >= s.Length || s[i + len + 1] != ']') continue;
			bool hex = true;
			for (int k = i + 1; k <= i + len; k++) hex &= Uri.IsHexDigit(s[k]);
			if (hex) return len + 2;
		}
		return 0;
	}
}

public class UISpriteData
{
	public string name = "Sprite";
	public int width;
	public int height;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (UISpriteData s in spriteList) if (s != null && s.name == name) return s;
		return null;
	}
}

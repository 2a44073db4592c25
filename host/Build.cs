// Small helpers that the scene builders use to make objects, widgets, buttons, tweens and prefabs.
using UnityEngine;

public static class Build
{
	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		if (!active) go.SetActive(false);
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	// An object with a component of type T, named after its role.
	public static T Obj<T>(string name, GameObject parent = null, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	public static UILabel Label(string name, GameObject parent, string text = "", bool active = true)
	{
		UILabel label = Obj<UILabel>(name, parent, active);
		label.text = text;
		return label;
	}

	// A label that types its text, its onFinished wired to target.method when given.
	public static UILabel TypedLabel(string name, GameObject parent, MonoBehaviour target, string method, bool typing = true)
	{
		UILabel label = Label(name, parent);
		TypewriterEffect tw = label.gameObject.AddComponent<TypewriterEffect>();
		tw.charsPerSecond = 40;
		tw.enabled = typing;
		if (target != null) tw.onFinished.Add(new EventDelegate(target, method));
		return label;
	}

	public static UISprite Sprite(string name, GameObject parent, bool active = true)
	{
		return Obj<UISprite>(name, parent, active);
	}

	// A button named after the handler it runs: a tap runs target.method.
	public static UIButton Button(string name, GameObject parent, MonoBehaviour target, string method = null, bool active = true)
	{
		UIButton button = Obj<UIButton>(name, parent, active);
		if (target != null) button.onClick.Add(new EventDelegate(target, method ?? name));
		return button;
	}

	public static UIButton Wire(UIButton button, MonoBehaviour target, string method)
	{
		button.onClick.Add(new EventDelegate(target, method));
		return button;
	}

	public static TweenAlpha Fade(GameObject go, float from, float to, float duration, MonoBehaviour target = null, string method = null, bool playing = false)
	{
		TweenAlpha t = go.AddComponent<TweenAlpha>();
		t.from = from; t.to = to; t.duration = duration; t.enabled = playing;
		if (target != null) t.onFinished.Add(new EventDelegate(target, method));
		return t;
	}

	public static TweenPosition Move(GameObject go, Vector3 from, Vector3 to, float duration, MonoBehaviour target = null, string method = null, bool playing = false)
	{
		TweenPosition t = go.AddComponent<TweenPosition>();
		t.from = from; t.to = to; t.duration = duration; t.enabled = playing;
		if (target != null) t.onFinished.Add(new EventDelegate(target, method));
		return t;
	}

	public static TweenScale Scale(GameObject go, float duration, MonoBehaviour target = null, string method = null)
	{
		TweenScale t = go.AddComponent<TweenScale>();
		t.from = Vector3.zero; t.to = Vector3.one; t.duration = duration; t.enabled = false;
		if (target != null) t.onFinished.Add(new EventDelegate(target, method));
		return t;
	}

	// An object that only Instantiate copies.
	public static GameObject Prefab(string name)
	{
		GameObject go = new GameObject(name);
		Engine.MakePrefab(go);
		return go;
	}

	public static Color[] Colors(int n)
	{
		Color[] c = new Color[n];
		for (int i = 0; i < n; i++) c[i] = i == 0 ? Color.white : Color.gray;
		return c;
	}

	public static GameObject[] Objs(string name, GameObject parent, int n, bool active = true)
	{
		GameObject[] list = new GameObject[n];
		for (int i = 0; i < n; i++) list[i] = Obj(name + i, parent, active);
		return list;
	}

	// An empty atlas; the callers list the blank sprites the game asks for by name.
	public static UIAtlas Atlas(string name)
	{
		return Obj<UIAtlas>(name);
	}

	public static SoundController Sound(GameObject parent)
	{
		return Obj<SoundController>("SoundController", parent);
	}
}

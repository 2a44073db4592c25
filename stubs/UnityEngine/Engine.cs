// Stand-in for the Unity player itself: the scene list, the frame loop, lifecycle messages, Invoke,
// coroutines, Destroy, scene loading and triggers. The host drives it; the game never calls it directly.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal float resumeAt;
		internal int resumeFrame;
		internal Coroutine waitFor;
		internal bool done;
	}

	public static class Engine
	{
		class Invocation { public MonoBehaviour owner; public string method; public float due, repeat; }
		class Pending { public Object obj; public float due; }

		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Pending> destroys = new List<Pending>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static bool building;
		static string pendingScene;
		static GameObject pendingTap;

		public static readonly List<string> OpenedUrls = new List<string>();
		public static readonly List<Exception> Errors = new List<Exception>();
		public static bool QuitRequested { get; internal set; }
		public static SystemLanguage Language = SystemLanguage.English;
		public static string SavePath;
		public static bool LogErrors = true;

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static bool HasScene(string name) { return scenes.ContainsKey(name); }

		// Clears everything, kept objects, time and input included (for tests and a fresh start).
		public static void Reset()
		{
			foreach (GameObject go in roots.ToArray()) DestroyNow(go);
			roots.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear();
			pendingScene = null; pendingTap = null; QuitRequested = false;
			OpenedUrls.Clear(); Errors.Clear();
			Time.Reset(); Input.Clear();
			Application.levelName = "";
		}

		public static void LoadScene(string name) { pendingScene = name; LoadPendingScene(); }

		internal static void RequestScene(string name) { pendingScene = name; }

		// A touch: the finger goes down in one frame and, as NGUI clicks on release, the object gets its
		// click in the next.
		public static void Tap(GameObject target) { TapScreen(); pendingTap = target; Step(); }
		public static void TapScreen() { Input.mouseDown = Input.mouseHeld = true; Step(); }
		public static void PressKey(KeyCode key) { Input.keys.Add(key); Step(); }
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds * 60f);
			for (int i = 0; i < frames && !QuitRequested; i++) Step();
		}

		public static void Step()
		{
			Time.Advance();
			if (pendingTap != null)
			{
				GameObject tap = pendingTap; pendingTap = null;
				// Only OnClick and OnMouseEnter reach the target here; NGUI's event camera also
				// sends OnPress and OnHover around a click.
				tap.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
				tap.SendMessage("OnMouseEnter", null, SendMessageOptions.DontRequireReceiver);
			}
			foreach (MonoBehaviour mb in Running())
				if (!mb.started && mb.isActiveAndEnabled && !mb.destroyed) { mb.started = true; Messages.Call(mb, "Start", null); }
			foreach (MonoBehaviour mb in Running())
				if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Messages.Call(mb, "Update", null, false);
			RunInvokes();
			RunCoroutines();
			foreach (MonoBehaviour mb in Running())
				if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Messages.Call(mb, "LateUpdate", null, false);
			RunTriggers();
			RunDestroys();
			Input.Clear();
			if (pendingScene != null) LoadPendingScene();
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in AllObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components) if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}

		// Every object in the scene, depth first, parents before children.
		public static List<GameObject> AllObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject r in roots.ToArray()) Walk(r, list);
			return list;
		}
		static void Walk(GameObject go, List<GameObject> list)
		{
			if (go.destroyed) return;
			list.Add(go);
			foreach (Transform c in go.transform.children.ToArray()) Walk(c.gameObject, list);
		}

		public static bool PathMatches(GameObject go, string path)
		{
			string[] parts = path.Split('/');
			Transform t = go.transform;
			for (int i = parts.Length - 1; i >= 0; i--, t = t.parentT)
				if (t == null || t.name != parts[i]) return false;
			return true;
		}

		internal static void Register(GameObject go)
		{
			go.inScene = true;
			roots.Add(go);
		}
		// Takes an object out of the scene: it becomes a prefab that only Instantiate copies.
		public static void MakePrefab(GameObject go)
		{
			if (go.transform.parentT != null) go.transform.SetParent(null, true);
			roots.Remove(go);
			go.inScene = false;
		}
		internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); go.inScene = true; }
		internal static void RemoveRoot(GameObject go) { roots.Remove(go); }

		internal static void HierarchyChanged(GameObject go, bool wasActive)
		{
			if (building) return;
			bool now = go.activeInHierarchy;
			if (now && !wasActive) ActivateTree(go);
			else if (!now && wasActive) DeactivateTree(go);
		}

		static void ActivateTree(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour mb && !mb.destroyed) Activate(mb);
			foreach (Transform child in go.transform.children.ToArray()) ActivateTree(child.gameObject);
		}

		static void DeactivateTree(GameObject go)
		{
			if (!go.activeSelfFlag && go.destroyed) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && mb.awoken && mb.enabledFlag) Messages.Call(mb, "OnDisable", null, false);
			foreach (Coroutine co in coroutines) if (co.owner != null && co.owner.go == go) co.done = true;
			foreach (Transform child in go.transform.children.ToArray()) if (child.gameObject.activeSelfFlag) DeactivateTree(child.gameObject);
		}

		internal static void Activate(Component c)
		{
			if (!(c is MonoBehaviour mb) || !mb.go.activeInHierarchy) return;
			if (!mb.awoken) { mb.awoken = true; Messages.Call(mb, "Awake", null); }
			if (mb.enabledFlag && !mb.destroyed && mb.go.activeInHierarchy) Messages.Call(mb, "OnEnable", null);
		}

		static void LoadPendingScene()
		{
			string name = pendingScene; pendingScene = null;
			foreach (GameObject go in roots.ToArray()) if (!go.keptOnLoad) DestroyNow(go);
			destroys.RemoveAll(p => p.obj.destroyed);
			Application.levelName = name;
			if (!scenes.TryGetValue(name, out Action build)) { Report(new InvalidOperationException("no scene named " + name)); return; }
			List<GameObject> before = new List<GameObject>(roots);
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (GameObject go in roots.ToArray()) if (!before.Contains(go)) ActivateTree(go);
		}

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = mb, method = method, due = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string method) { invokes.RemoveAll(i => i.owner == (object)mb && (method == null || i.method == method)); }
		internal static bool IsInvoking(MonoBehaviour mb, string method) { return invokes.Exists(i => i.owner == (object)mb && (method == null || i.method == method)); }

		static void RunInvokes()
		{
			foreach (Invocation inv in invokes.ToArray())
			{
				if (!invokes.Contains(inv) || inv.due > Time.time + 1e-5f) continue;
				if (inv.repeat > 0) inv.due += inv.repeat; else invokes.Remove(inv);
				if (!inv.owner.destroyed) Messages.Call(inv.owner, inv.method, null);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
		{
			Coroutine co = new Coroutine { owner = mb, routine = routine, methodName = name };
			coroutines.Add(co);
			Resume(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour mb, string name)
		{
			foreach (Coroutine co in coroutines) if (co.owner == (object)mb && (name == null || co.methodName == name)) co.done = true;
		}

		static void Resume(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more) { co.done = true; return; }
			object y = co.routine.Current;
			co.waitFor = null;
			co.resumeAt = Time.time;
			co.resumeFrame = Time.frameCount + 1;
			if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
			else if (y is Coroutine c) co.waitFor = c;
			else if (y is IEnumerator nested) co.waitFor = StartCoroutine(co.owner, nested, null);
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.owner.destroyed) { co.done = true; continue; }
				if (co.waitFor != null && !co.waitFor.done) continue;
				if (co.resumeAt > Time.time + 1e-5f || co.resumeFrame > Time.frameCount) continue;
				Resume(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			destroys.Add(new Pending { obj = obj, due = Time.time + t });
		}

		static void RunDestroys()
		{
			foreach (Pending p in destroys.ToArray())
			{
				if (p.due > Time.time + 1e-5f) continue;
				destroys.Remove(p);
				if (!p.obj.destroyed) DestroyNow(p.obj);
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy) DeactivateTree(go);
				MarkDestroyed(go);
				if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
				roots.Remove(go);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb)
				{
					if (mb.go.activeInHierarchy && mb.enabledFlag && mb.awoken) Messages.Call(mb, "OnDisable", null, false);
					if (mb.awoken) Messages.Call(mb, "OnDestroy", null, false);
				}
				c.destroyed = true;
				c.go.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void MarkDestroyed(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray()) MarkDestroyed(child.gameObject);
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour mb && mb.awoken) Messages.Call(mb, "OnDestroy", null, false);
				c.destroyed = true;
			}
			go.destroyed = true;
			invokes.RemoveAll(i => i.owner.go == go);
		}

		/// <summary>
		/// Unity sends trigger messages in its physics step before Update and needs a Rigidbody on
		/// one of the pair. It sends OnTriggerStay to both objects and also sends OnTriggerEnter
		/// and OnTriggerExit. Here each trigger's object gets OnTriggerStay for every collider it
		/// overlaps, after LateUpdate, with no Rigidbody needed.
		/// </summary>
		static void RunTriggers()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in AllObjects())
				if (go.activeInHierarchy) foreach (Component c in go.components) if (c is Collider col && col.enabled) all.Add(col);
			foreach (Collider a in all)
			{
				if (!a.isTrigger) continue;
				foreach (Collider b in all)
				{
					if (a == b || a.destroyed || b.destroyed || !a.Overlaps(b)) continue;
					a.gameObject.SendMessage("OnTriggerStay", b, SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		public static void Report(Exception e)
		{
			Errors.Add(e);
			if (LogErrors) Console.Error.WriteLine("error: " + e);
		}
	}
}

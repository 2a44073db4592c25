// Stand-in for Unity's value types, static services and attributes: Vector3, Quaternion, Color, Rect, Mathf,
// Time, Random, Input, Application, Screen, Debug, Resources, PlayerPrefs (kept in the host's save file).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) { this.x = x; this.y = y; z = 0f; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		Vector3 euler;
		public static Quaternion identity { get { return new Quaternion { w = 1f }; } }
		/// <summary>
		/// Unity's Euler fills x, y, z and w. This stub leaves the identity and only stores the
		/// angles, which eulerAngles returns as given, without Unity's wrap into 0 to 360.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { w = 1f, euler = new Vector3(x, y, z) }; }
		public Vector3 eulerAngles { get { return euler; } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }
		public static bool operator ==(Color p, Color q) { return p.r == q.r && p.g == q.g && p.b == q.b && p.a == q.a; }
		public static bool operator !=(Color p, Color q) { return !(p == q); }
		public override bool Equals(object o) { return o is Color c && this == c; }
		public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode(); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public static bool operator ==(Rect p, Rect q) { return p.x == q.x && p.y == q.y && p.width == q.width && p.height == q.height; }
		public static bool operator !=(Rect p, Rect q) { return !(p == q); }
		public override bool Equals(object o) { return o is Rect r && this == r; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ width.GetHashCode() ^ height.GetHashCode(); }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int i) { return Math.Abs(i); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledDeltaTime { get { return 1f / 60f; } }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		/// <summary>
		/// Unity measures real time. Here each Advance is a frame of exactly 1/60 s, so deltaTime
		/// is timeScale/60 and unscaledDeltaTime is always 1/60.
		/// </summary>
		internal static void Advance()
		{
			frameCount++;
			deltaTime = timeScale / 60f;
			time += deltaTime;
			realtimeSinceStartup += 1f / 60f;
		}
		internal static void Reset() { timeScale = 1f; deltaTime = 0f; time = 0f; realtimeSinceStartup = 0f; frameCount = 0; }
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static void InitState(int seed) { rng = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : min + rng.Next(max - min); }
		public static float Range(float min, float max) { return min + (max - min) * (rng.Next(1000001) / 1000000f); }
		public static float value { get { return Range(0f, 1f); } }
	}

	public static class Input
	{
		internal static bool mouseDown, mouseHeld;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		/// <summary>
		/// Unlike Unity, mousePosition is always zero, GetMouseButtonUp is always false and only
		/// button 0 is read. GetKeyDown reads the same set as GetKey, without Unity's check that
		/// the key went down this frame.
		/// </summary>
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return false; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		internal static void Clear() { mouseDown = mouseHeld = false; keys.Clear(); }
	}

	public enum KeyCode { None, Escape, Space, Return, Backspace, Menu }
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }
	public enum SystemLanguage { English, Japanese }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public static class Application
	{
		internal static string levelName = "";
		public static int targetFrameRate = 60;
		public static string loadedLevelName { get { return levelName; } }
		/// <summary>
		/// Unity reports the platform the game runs on; this stub always answers Android.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static SystemLanguage systemLanguage { get { return Engine.Language; } }
		public static string dataPath { get { return Directory.GetCurrentDirectory(); } }
		public static string persistentDataPath { get { return Directory.GetCurrentDirectory(); } }
		public static void LoadLevel(string name) { Engine.RequestScene(name); }
		public static void OpenURL(string url) { Engine.OpenedUrls.Add(url); }
		public static void Quit() { PlayerPrefs.Save(); Engine.QuitRequested = true; }
		public static void CaptureScreenshot(string filename)
		{
			// A blank 1x1 PNG: the stand-in draws nothing.
			File.WriteAllBytes(filename, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg=="));
		}
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 1136;
	}

	public static class Debug
	{
		/// <summary>
		/// Unity always logs and tells warnings and errors apart. Here all three write alike to
		/// standard error, and only while Engine.LogErrors is on.
		/// </summary>
		public static void Log(object message) { if (Engine.LogErrors) Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Log(message); }
	}

	public static class Resources
	{
		/// <summary>
		/// Unity returns null when nothing is at the path; this stub always returns a new Font
		/// named after the path.
		/// </summary>
		public static Object Load(string path) { return new Font { name = path }; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string loadedFrom;

		/// <summary>
		/// Unity keeps PlayerPrefs in a per-platform store. This stub holds them in memory and
		/// reloads them from the JSON file at Engine.SavePath whenever that path changes, which
		/// drops any unsaved values.
		/// </summary>
		static void Ensure()
		{
			if (loadedFrom == Engine.SavePath) return;
			loadedFrom = Engine.SavePath;
			values.Clear();
			if (loadedFrom == null || !File.Exists(loadedFrom)) return;
			// Each value is kept as text with its kind in front: "i:5", "f:0.5", "s:text".
			foreach (KeyValuePair<string, string> p in JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(loadedFrom)))
			{
				string v = p.Value.Substring(2);
				values[p.Key] = p.Value[0] == 'i' ? int.Parse(v) : p.Value[0] == 'f' ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
			}
		}

		public static bool HasKey(string key) { Ensure(); return values.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { Ensure(); return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { Ensure(); return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { Ensure(); return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { Ensure(); values[key] = value; }
		public static void SetFloat(string key, float value) { Ensure(); values[key] = value; }
		public static void SetString(string key, string value) { Ensure(); values[key] = value ?? ""; }
		public static void DeleteKey(string key) { Ensure(); values.Remove(key); }
		public static void DeleteAll() { Ensure(); values.Clear(); }
		public static void Save()
		{
			Ensure();
			if (Engine.SavePath == null) return;
			Dictionary<string, string> text = new Dictionary<string, string>();
			foreach (KeyValuePair<string, object> p in values)
				text[p.Key] = p.Value is int i ? "i:" + i : p.Value is float f ? "f:" + f.ToString("R", CultureInfo.InvariantCulture) : "s:" + p.Value;
			File.WriteAllText(Engine.SavePath, JsonSerializer.Serialize(text));
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine
{
	public class WWW
	{
		public static string EscapeURL(string s) { return System.Uri.EscapeDataString(s); }
	}
}

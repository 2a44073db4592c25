using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the host as a player would: start, tap, wait, look.
static class Play
{
	// GlobalParam's statics as a new run of the program has them.
	static readonly System.Collections.Generic.Dictionary<System.Reflection.FieldInfo, object> firstStatics =
		typeof(GlobalParam).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
			.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null) is System.Array a ? a.Clone() : f.GetValue(null));

	public static void Fresh(SystemLanguage language = SystemLanguage.English, int seed = 1)
	{
		Engine.SavePath = null;
		PlayerPrefs.DeleteAll();
		Random.InitState(seed);
		Restart(language);
	}

	// A save that has seen the opening and holds the first party.
	public static void Home(SystemLanguage language = SystemLanguage.English, int seed = 1)
	{
		Engine.SavePath = null;
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("OpningEvenEndFlg", 1);
		Random.InitState(seed);
		Restart(language);
	}

	// Starts again on the save as it stands, as a new run of the program: the game's statics anew.
	public static void Restart(SystemLanguage language = SystemLanguage.English) { Start(null, language); }

	public static void Start(string save, SystemLanguage language = SystemLanguage.English)
	{
		foreach (var pair in firstStatics) pair.Key.SetValue(null, pair.Value is System.Array a ? a.Clone() : pair.Value);
		Program.Start(language, save);
	}

	public static void Tap(string name) { Assert.Equal("", Program.Command("tap " + name)); }
	public static void TapScreen() { Program.Command("tap"); }
	public static void Wait(float seconds) { Engine.Run(seconds); }
	public static string Screen { get { return Program.Look(); } }
	public static string Scene { get { return Application.loadedLevelName; } }
	public static bool Shows(string name) { return Program.Find(name) != null; }

	// Taps through story lines until the scene changes.
	public static void TapThrough(int max = 200)
	{
		string scene = Scene;
		for (int i = 0; i < max && Scene == scene; i++) { TapScreen(); Wait(0.5f); }
		Assert.True(Scene != scene, Screen + string.Join("\n", Engine.Errors));
	}

	public static void NoErrors() { Assert.Empty(Engine.Errors.Select(e => e.ToString())); }
}

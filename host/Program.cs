// The host: does Unity's part for the game. It builds each scene from the game's classes, runs the
// frames, shows the screen as text and takes taps as typed commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
		string save = Path.Combine(Directory.GetCurrentDirectory(), "save.json");
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--lang") lang = args[++i];
			else if (args[i] == "--save") save = args[++i];
		}
		Start(lang.StartsWith("ja") ? SystemLanguage.Japanese : SystemLanguage.English, save);
		Console.Out.Write(Look());
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string output = Command(line.Trim());
			if (output == null) break;
			Console.Out.Write(output);
		}
		PlayerPrefs.Save();
		return 0;
	}

	// Starts the game on a save file (null keeps it in memory), as Unity starts it: scene Main.
	public static void Start(SystemLanguage language, string saveFile)
	{
		Engine.Reset();
		Engine.Language = language;
		Engine.SavePath = saveFile;
		Scenes.Register();
		Engine.LoadScene("Main");
		Engine.Step();
	}

	// Runs one typed command and returns what the host answers; null ends the run.
	public static string Command(string line)
	{
		string[] parts = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (parts.Length == 0) return "";
		string arg = parts.Length > 1 ? parts[1].Trim() : "";
		switch (parts[0])
		{
			case "look": return Look();
			case "quit": return null;
			case "wait":
				if (!float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float seconds)) return "wait needs seconds\n";
				Engine.Run(seconds);
				return Engine.QuitRequested ? "(the game has ended)\n" : "";
			case "key":
				if (!Enum.TryParse(arg, true, out KeyCode key)) return "no key named " + arg + "\n";
				Engine.PressKey(key);
				return Engine.QuitRequested ? "(the game has ended)\n" : "";
			case "tap":
				if (arg == "") { Engine.TapScreen(); return ""; }
				GameObject target = Find(arg);
				if (target == null) return "nothing to tap named " + arg + "\n";
				Engine.Tap(target);
				return Engine.QuitRequested ? "(the game has ended)\n" : "";
			default:
				return "commands: look, tap [NAME], wait SECONDS, key NAME, quit\n";
		}
	}

	// An active button or collider by name or by a path Parent/Child.
	public static GameObject Find(string name)
	{
		foreach (GameObject go in Engine.AllObjects())
			if (go.activeInHierarchy && Tappable(go) && Engine.PathMatches(go, name)) return go;
		return null;
	}

	static bool Tappable(GameObject go)
	{
		return go.GetComponent<UIButton>() != null || go.GetComponent<Collider>() != null;
	}

	// The scene's name, every active label's text as it shows now and every active button (a plate's
	// under the plate's name).
	public static string Look()
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("== ").Append(Application.loadedLevelName).Append(" ==\n");
		List<string> buttons = new List<string>();
		foreach (GameObject go in Engine.AllObjects())
		{
			if (!go.activeInHierarchy) continue;
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled && label.alpha > 0.01f && !string.IsNullOrEmpty(Shown(label)))
				sb.Append(Shown(label)).Append('\n');
			if (!Tappable(go)) continue;
			Transform plate = go.transform.parent;
			string name = plate != null && plate.GetComponent<Scenes.PlateName>() != null ? plate.name + "/" + go.name : go.name;
			if (!buttons.Contains(name)) buttons.Add(name);
		}
		if (buttons.Count > 0) sb.Append("[buttons] ").Append(string.Join(", ", buttons)).Append('\n');
		foreach (string url in Engine.OpenedUrls) sb.Append("[opened] ").Append(url).Append('\n');
		Engine.OpenedUrls.Clear();
		return sb.ToString();
	}

	public static string Shown(UILabel label) { return label.visibleText; }
}

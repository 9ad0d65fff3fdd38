// The host's commands: wait, click, key, touch, message and show, run through the stand-in engine
// at 60 frames a second of game time.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class GameHost
{
	/// <summary>
	/// Wait turns seconds into frames at this rate: waiting 0.5 runs 30 frames.
	/// </summary>
	public const int FramesPerSecond = 60;

	/// <summary>Registers the scenes and loads the first one, the loading screen.</summary>
	public static void Start()
	{
		DartsScenes.Register();
		EngineHost.LoadFirstScene();
	}

	/// <summary>Runs one command line; returns what it prints, or null.</summary>
	public static string Run(string line)
	{
		// rest is everything after the first word, trimmed, with inner spaces kept: "message Board
		// Foo bar" gives rest "Board Foo bar".
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : string.Empty;
		switch (words.Length == 0 ? string.Empty : words[0])
		{
			case "wait":
				// The number is parsed in invariant culture; text that is not a number throws.
				Wait(float.Parse(rest, CultureInfo.InvariantCulture));
				return null;
			case "click":
				return Click(rest) ? null : "no active item " + rest + "\n";
			case "key":
				// The key name must be a KeyCode member; it is released and then one frame runs.
				EngineHost.ReleaseKey(Enum.Parse<KeyCode>(rest));
				EngineHost.RunFrame();
				return null;
			case "touch":
				// Two numbers make a screen point; anything else is taken as the name of an
				// object.
				if (words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x))
				{
					Touch(new Vector3(x, float.Parse(words[2], CultureInfo.InvariantCulture), 0f));
					return null;
				}
				GameObject segment = GameObject.Find(rest);
				if (segment == null || Camera.main == null) return "no board segment " + rest + "\n";
				// Touches the segment's front face: its centre pulled back by half its world
				// depth, so 2.425 - 0.025 = 2.4, then projected by the main camera.
				Touch(Camera.main.WorldToScreenPoint(segment.transform.position - new Vector3(0f, 0f, segment.transform.lossyScale.z / 2f)));
				return null;
			case "message":
				// The second word is the object, the third the method, and the words after that
				// are joined as the argument.
				GameObject target = GameObject.Find(words.ElementAtOrDefault(1) ?? string.Empty);
				if (target == null) return "no active object " + words.ElementAtOrDefault(1) + "\n";
				target.SendMessage(words.ElementAtOrDefault(2), string.Join(" ", words.Skip(3)));
				return null;
			case "show":
				return Show();
			default:
				return "unknown command: " + line.Trim() + "\n";
		}
	}

	public static void Wait(float seconds)
	{
		// 0.01 s gives Math.Round(0.6) = 1 frame; the loop stops early once the game asks to quit.
		for (int i = 0; i < Math.Round(seconds * FramesPerSecond) && !EngineHost.QuitRequested; i++) EngineHost.RunFrame();
	}

	/// <summary>Clicks the newest active GUI item of that name.</summary>
	public static bool Click(string name)
	{
		// A disabled button still matches and is reported clicked, but GUIItem ignores the click.
		GameObject item = EngineHost.SceneObjects.LastOrDefault(g => g.name == name && g.activeInHierarchy && g.GetComponent<GUIItem>() != null);
		item?.SendMessage("OnMouseUpAsButton");
		return item != null;
	}

	/// <summary>Presses the pointer at a screen point, holds it a few frames and lets go.</summary>
	public static void Touch(Vector3 screenPoint)
	{
		// Six held frames then a release frame: SwipeControll places the reticle on the first held
		// frame, drifts it, then throws on release.
		for (int i = 0; i < 6; i++)
		{
			EngineHost.Pointer(true, screenPoint);
			EngineHost.RunFrame();
		}
		EngineHost.Pointer(false, screenPoint);
		EngineHost.RunFrame();
	}

	/// <summary>What a person would see: each active screen and object with its buttons and visible texts, the bars, the bracket and what OnGUI drew.</summary>
	public static string Show()
	{
		var text = new StringBuilder();
		// The roots are copied into a list first, as the loop visits them.
		foreach (GameObject root in EngineHost.SceneObjects.Where(g => g.transform.parent == null && g.activeInHierarchy).ToList())
		{
			var lines = new StringBuilder();
			foreach (GameObject g in Descendants(root))
			{
				GUIItemButton button = g.GetComponent<GUIItemButton>();
				if (button != null) lines.Append("  button " + g.name + (button.enabled ? "" : " (disabled)") + "\n");
				GUIText label = g.GetComponent<GUIText>();
				if (label != null && label.enabled && !string.IsNullOrEmpty(label.text)) lines.Append("  " + g.name + ": " + label.text + "\n");
				TextMesh mesh = g.GetComponent<TextMesh>();
				if (mesh != null && !string.IsNullOrEmpty(mesh.text)) lines.Append("  " + g.name + ": " + mesh.text + "\n");
				ProgrssbarScript bar = g.GetComponent<ProgrssbarScript>();
				if (bar != null) lines.Append("  experience " + Math.Round(bar._Completion * 100) + "%\n");
				LevelIndicator level = g.GetComponent<LevelIndicator>();
				if (level != null) lines.Append("  level " + string.Concat(level.texture_array.Select(t => t?.name)) + "\n");
				TournamentSectionObject match = g.GetComponent<TournamentSectionObject>();
				// A match is listed once it has a character tag or is being played; an Active
				// match prints "playing now".
				if (match != null && (match._CharacterTag != string.Empty || match._ProgressState == TournamentProgressState.Active))
					lines.Append("  " + g.name + ": " + (match._ProgressState == TournamentProgressState.Active ? "playing now" : match._CharacterTag) + "\n");
			}
			GUIItemsManager screen = root.GetComponent<GUIItemsManager>();
			// "(Clone)" is removed so instantiated screens print under their prefab names; a root
			// with no manager is printed only if it had lines.
			if (screen != null) text.Append("screen " + root.name.Replace("(Clone)", "") + (screen.meState == eGUI_ITEMS_MANAGER_STATE.Exiting ? " (leaving)" : "") + "\n");
			else if (lines.Length > 0) text.Append(root.name + "\n");
			text.Append(lines);
		}
		foreach (string drawn in EngineHost.Drawn) text.Append("drawn " + drawn + "\n");
		return text.ToString();
	}

	/// <summary>
	/// Depth-first with the root first, skipping inactive objects; everything under an inactive
	/// object is inactive in hierarchy and so skipped too.
	/// </summary>
	static System.Collections.Generic.IEnumerable<GameObject> Descendants(GameObject root) =>
		new[] { root }.Concat(Enumerable.Range(0, root.transform.childCount).SelectMany(i => Descendants(root.transform.GetChild(i).gameObject)))
			.Where(g => g.activeInHierarchy);
}

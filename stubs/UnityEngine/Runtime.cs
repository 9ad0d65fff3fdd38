// Stand-in for the Unity engine (UnityEngine): time, input, screen, application, saved settings,
// logging, and state-only sound, rendering, text and GUI.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time => EngineHost.Time;
		/// <summary>Game time, so the frame rate reads the host's 60 frames a second.</summary>
		public static float realtimeSinceStartup => EngineHost.Time;
	}

	public enum KeyCode { None, Escape }

	/// <summary>Keys and pointer, set by the host each frame through EngineHost.</summary>
	public static class Input
	{
		internal static bool sHeld, sUp;
		internal static Vector3 sMouse;
		internal static readonly HashSet<KeyCode> sKeysUp = new HashSet<KeyCode>();
		public static Vector3 mousePosition => sMouse;
		public static bool GetMouseButton(int button) => button == 0 && sHeld;
		public static bool GetMouseButtonUp(int button) => button == 0 && sUp;
		public static bool GetKeyUp(KeyCode key) => sKeysUp.Contains(key);
		internal static void EndFrame() { sUp = false; sKeysUp.Clear(); }
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public enum RuntimePlatform { WindowsEditor, LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static int targetFrameRate = -1;
		public static int loadedLevel => EngineHost.LoadedLevel;
		/// <summary>The level loads at the end of the frame: every scene object goes and the scene is built again.</summary>
		public static void LoadLevel(string name) => EngineHost.RequestLevel(name);
		public static void LoadLevel(int index) => EngineHost.RequestLevel(index);
		public static void Quit() { EngineHost.QuitRequested = true; }
	}

	public static class QualitySettings
	{
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	/// <summary>Kept in the file PlayerPrefs.txt in the folder the program runs in.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, string> sValues;

		static Dictionary<string, string> Values => sValues ??= File.Exists(FileName)
			? File.ReadAllLines(FileName).Select(l => l.Split('\t', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		static void Set(string key, string value)
		{
			Values[key] = value;
			File.WriteAllLines(FileName, Values.Select(p => p.Key + "\t" + p.Value));
		}

		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value.ToString());
		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out string v) ? v : defaultValue;
		public static void SetString(string key, string value) => Set(key, value.Replace('\n', ' ').Replace('\t', ' '));
		public static void DeleteAll()
		{
			sValues = new Dictionary<string, string>();
			File.Delete(FileName);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		public Vector2 mainTextureScale = Vector2.one;
		public Vector2 mainTextureOffset;
		internal Material Copy() => (Material)MemberwiseClone();
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		Material mMaterial;
		[NonSerialized] bool mOwnMaterial;

		/// <summary>As in the engine, the first read gives this renderer its own copy of the material,
		/// so a change made through it reaches no other renderer.</summary>
		public Material material
		{
			get
			{
				if (!mOwnMaterial && mMaterial != null) { mMaterial = mMaterial.Copy(); mOwnMaterial = true; }
				return mMaterial;
			}
			set { mMaterial = value; mOwnMaterial = false; }
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	public class GUIStyle { }

	/// <summary>Records in EngineHost.Drawn what would be drawn this frame, in screen rects.</summary>
	public static class GUI
	{
		internal static Vector2 sOffset;
		static readonly Stack<Vector2> sGroups = new Stack<Vector2>();

		static void Record(string kind, Rect r, Texture t) =>
			EngineHost.Drawn.Add(kind + " " + new Rect(r.x + sOffset.x, r.y + sOffset.y, r.width, r.height) + (t is null ? "" : " " + t.name));

		public static void DrawTexture(Rect position, Texture image) => Record("Texture", position, image);
		public static void Box(Rect position, Texture image, GUIStyle style) => Record("Box", position, image);
		public static void BeginGroup(Rect position)
		{
			Record("Group", position, null);
			sGroups.Push(sOffset);
			sOffset = new Vector2(sOffset.x + position.x, sOffset.y + position.y);
		}
		public static void EndGroup() { sOffset = sGroups.Pop(); }
	}
}

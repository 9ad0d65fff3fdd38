// Stand-in for the Unity engine: the one class that is not Unity's. The host registers its scenes
// here, loads the first one, runs frames (life cycle, coroutines, physics, OnGUI) and learns of Quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const float FixedStep = 0.02f;
		static readonly SortedDictionary<int, (string name, Action build)> sScenes = new SortedDictionary<int, (string, Action)>();
		internal static readonly List<GameObject> sObjects = new List<GameObject>();
		internal static readonly List<Object> sToDestroy = new List<Object>();
		static readonly List<Routine> sRoutines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> sMethods = new Dictionary<(Type, string), MethodInfo>();
		static bool sBuilding;
		static int? sPendingLevel;
		static double sTime, sFixedTime;
		static int sFrame;

		public static bool QuitRequested { get; internal set; }
		public static int LoadedLevel { get; private set; }
		/// <summary>What OnGUI drew in the last frame.</summary>
		public static readonly List<string> Drawn = new List<string>();
		/// <summary>Exceptions thrown by scripts; logged and skipped, as the engine does.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		class Routine { public MonoBehaviour Owner; public IEnumerator Body; public double WakeAt; public int AfterFrame; }

		public static void RegisterScene(int index, string name, Action build) => sScenes[index] = (name, build);
		public static void LoadFirstScene() { QuitRequested = false; Load(sScenes.Keys.First()); }

		/// <summary>Turns the finished objects of a hierarchy into a prefab asset: never found, woken or updated.</summary>
		public static GameObject Prefab(GameObject root)
		{
			foreach (Transform t in root.transform.SelfAndDescendants())
			{
				t.gameObject.mIsAsset = true;
				sObjects.Remove(t.gameObject);
			}
			return root;
		}

		public static IEnumerable<GameObject> SceneObjects => sObjects.Where(g => !g.mDestroyed);

		/// <summary>
		/// An unknown scene name throws here, from First; Unity only reports that the scene cannot
		/// be loaded.
		/// </summary>
		internal static void RequestLevel(string name) => sPendingLevel = sScenes.First(s => s.Value.name == name).Key;
		internal static void RequestLevel(int index) => sPendingLevel = index;
		internal static float Time => (float)sTime;

		static void Load(int index)
		{
			foreach (GameObject g in sObjects.ToList()) Kill(g);
			sObjects.Clear();
			sRoutines.Clear();
			sToDestroy.Clear();
			sPendingLevel = null;
			LoadedLevel = index;
			sBuilding = true;
			try { sScenes[index].build(); }
			finally { sBuilding = false; }
			foreach (GameObject g in sObjects.Where(g => g.transform.parent is null).ToList()) Wake(g);
		}

		/// <summary>Runs one frame: Start, FixedUpdate with physics every 0.02 s, Update, coroutines, OnGUI, then destruction and level loads.</summary>
		public static void RunFrame(float deltaTime = 1f / 60f)
		{
			sTime += deltaTime;
			sFrame++;
			UnityEngine.Time.deltaTime = deltaTime;
			foreach (MonoBehaviour b in Live()) if (!b.mStarted) { b.mStarted = true; Call(b, "Start"); }
			while (sFixedTime + FixedStep <= sTime + 1e-6)
			{
				sFixedTime += FixedStep;
				UnityEngine.Time.deltaTime = FixedStep;
				foreach (MonoBehaviour b in Live()) if (b.mStarted && Alive(b)) Call(b, "FixedUpdate");
				Physics.Step(FixedStep);
			}
			UnityEngine.Time.deltaTime = deltaTime;
			foreach (MonoBehaviour b in Live()) if (b.mStarted && Alive(b)) Call(b, "Update");
			foreach (Routine r in sRoutines.ToList())
			{
				if (!sRoutines.Contains(r)) continue;
				if (r.Owner.mDestroyed || !r.Owner.gameObject.activeInHierarchy) sRoutines.Remove(r);
				else if (sFrame > r.AfterFrame && sTime + 1e-6 >= r.WakeAt) Step(r);
			}
			Drawn.Clear();
			GUI.sOffset = Vector2.zero;
			// OnGUI runs once per frame here, where Unity calls it several times per frame, once
			// for each GUI event such as layout and repaint.
			foreach (MonoBehaviour b in Live()) if (b.mStarted && Alive(b)) Call(b, "OnGUI");
			foreach (Object o in sToDestroy.ToList()) Kill(o);
			sToDestroy.Clear();
			Input.EndFrame();
			if (sPendingLevel is int level) Load(level);
		}

		public static void ReleaseKey(KeyCode key) => Input.sKeysUp.Add(key);
		/// <summary>Sets the pointer for the next frame: held or not, at a screen point.</summary>
		public static void Pointer(bool held, Vector3 screenPosition)
		{
			Input.sUp = !held && Input.sHeld;
			Input.sHeld = held;
			Input.sMouse = screenPosition;
		}

		static List<MonoBehaviour> Live() => sObjects.Where(g => g.activeInHierarchy).SelectMany(g => g.mComponents.OfType<MonoBehaviour>()).Where(Alive).ToList();
		static bool Alive(MonoBehaviour b) => !b.mDestroyed && b.enabled && b.gameObject.activeInHierarchy;

		internal static void Wake(GameObject g)
		{
			if (sBuilding || g.mIsAsset || !g.activeInHierarchy) return;
			foreach (MonoBehaviour b in g.mComponents.OfType<MonoBehaviour>().ToList())
				if (!b.mAwoken) { b.mAwoken = true; Call(b, "Awake"); }
			foreach (Transform child in g.transform.mChildren.ToList()) Wake(child.gameObject);
		}

		static void Kill(Object o)
		{
			if (o.mDestroyed) return;
			if (o is GameObject g)
			{
				foreach (Transform t in g.transform.SelfAndDescendants().ToList())
				{
					t.gameObject.mDestroyed = true;
					foreach (Component c in t.gameObject.mComponents) c.mDestroyed = true;
					sObjects.Remove(t.gameObject);
				}
				g.transform.mParent?.mChildren.Remove(g.transform);
			}
			else if (o is Component c && c is not Transform)
			{
				c.mDestroyed = true;
				c.mGameObject.mComponents.Remove(c);
			}
		}

		static MethodInfo FindMethod(Type type, string name)
		{
			if (sMethods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			return sMethods[(type, name)] = found;
		}

		/// <summary>Calls a message by name on the most derived class first, private too.</summary>
		internal static bool Call(MonoBehaviour b, string name, object arg = null)
		{
			MethodInfo m = FindMethod(b.GetType(), name);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
				if (result is IEnumerator routine) StartCoroutine(b, routine);
			}
			catch (TargetInvocationException e)
			{
				Errors.Add(e.InnerException);
				Console.WriteLine("Exception in " + b.GetType().Name + "." + name + ": " + e.InnerException);
			}
			return true;
		}

		internal static void Send(GameObject g, string name, object arg)
		{
			bool received = false;
			foreach (MonoBehaviour b in g.mComponents.OfType<MonoBehaviour>().ToList()) received |= Call(b, name, arg);
			if (!received) Debug.Log("SendMessage " + name + " has no receiver!");
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { Owner = owner, Body = body };
			sRoutines.Add(r);
			Step(r);
			return new Coroutine();
		}

		static void Step(Routine r)
		{
			bool more;
			try { more = r.Body.MoveNext(); }
			catch (Exception e)
			{
				Errors.Add(e);
				Console.WriteLine("Exception in coroutine of " + r.Owner.GetType().Name + ": " + e);
				more = false;
			}
			if (!more) { sRoutines.Remove(r); return; }
			r.AfterFrame = sFrame;
			// Any yielded value other than WaitForSeconds resumes on the next frame, a yielded
			// Coroutine too; Unity waits for a yielded coroutine to finish before resuming.
			r.WakeAt = r.Body.Current is WaitForSeconds w ? sTime + w.mSeconds : 0;
		}

		internal static IEnumerator InvokeLater(MonoBehaviour b, string name, float time)
		{
			yield return new WaitForSeconds(time);
			Call(b, name);
		}

		/// <summary>Copies a whole hierarchy; references into the copied hierarchy point at the copies.</summary>
		internal static Object Instantiate(Object original, (Vector3 position, Quaternion rotation)? place)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map.ToList()) if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
			if (place is var (position, rotation))
			{
				copy.transform.position = position;
				copy.transform.rotation = rotation;
			}
			Wake(copy);
			return original is GameObject ? copy : map[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(source.name) { tag = source.tag, mActiveSelf = source.mActiveSelf };
			map[source] = g;
			map[source.transform] = g.transform;
			if (parent != null) { g.transform.mParent = parent; parent.mChildren.Add(g.transform); }
			foreach (Component c in source.mComponents.Where(c => c is not Transform))
			{
				var clone = (Component)Activator.CreateInstance(c.GetType(), true);
				clone.mGameObject = g;
				g.mComponents.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.mChildren) Copy(child.gameObject, g.transform, map);
			return g;
		}

		/// <summary>Copies what the engine would serialise: public fields of scripts and the engine's own state.</summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Private fields of game scripts are never copied, so a clone keeps their
					// defaults even where Unity would copy a private field marked for
					// serialisation.
					if (f.IsNotSerialized || f.IsInitOnly || (!f.IsPublic && t.Assembly != typeof(Object).Assembly)) continue;
					object value = f.GetValue(from);
					if (value is Array array)
					{
						var arrayCopy = (Array)array.Clone();
						for (int i = 0; i < arrayCopy.Length; i++) arrayCopy.SetValue(Remap(arrayCopy.GetValue(i), map), i);
						f.SetValue(to, arrayCopy);
					}
					else if (value is null || value is string || value is Object || f.FieldType.IsValueType)
						f.SetValue(to, Remap(value, map));
				}
		}

		static object Remap(object value, Dictionary<Object, Object> map) => value is Object o && map.TryGetValue(o, out Object copy) ? copy : value;
	}
}

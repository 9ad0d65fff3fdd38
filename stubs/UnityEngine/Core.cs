// Stand-in for the Unity engine (UnityEngine): objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool mDestroyed;
		string mName = string.Empty;
		public virtual string name { get => mName; set => mName = value; }

		/// <summary>A destroyed object compares equal to null.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.mDestroyed, bNull = b is null || b.mDestroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override string ToString() => name;

		public static Object Instantiate(Object original) => EngineHost.Instantiate(original, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => EngineHost.Instantiate(original, (position, rotation));
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { if (obj is not null) EngineHost.sToDestroy.Add(obj); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true, mIsAsset;
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { mGameObject = this };
			mComponents.Add(transform);
			EngineHost.sObjects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => mActiveSelf;
		public bool activeInHierarchy => !mDestroyed && mActiveSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }

		/// <summary>
		/// Only sets the flag and may run Awake; no OnEnable or OnDisable is ever sent here, unlike
		/// Unity, which sends them when a script's object turns on or off.
		/// </summary>
		public void SetActive(bool value)
		{
			mActiveSelf = value;
			if (value) EngineHost.Wake(this);
		}

		public void SetActiveRecursively(bool value)
		{
			foreach (Transform t in transform.SelfAndDescendants()) t.gameObject.mActiveSelf = value;
			if (value) EngineHost.Wake(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.mGameObject = this;
			mComponents.Add(c);
			EngineHost.Wake(this);
			return c;
		}

		public T GetComponent<T>() => mComponents.Where(c => !c.mDestroyed).OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => mComponents.FirstOrDefault(c => !c.mDestroyed && type.IsInstanceOfType(c));
		public void SendMessage(string methodName, object value = null) => EngineHost.Send(this, methodName, value);

		/// <summary>Active scene objects only.</summary>
		public static GameObject Find(string name) => EngineHost.sObjects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject mGameObject;
		public GameObject gameObject => mGameObject;
		public Transform transform => mGameObject.transform;
		public override string name { get => mGameObject.name; set => mGameObject.name = value; }
		public string tag { get => mGameObject.tag; set => mGameObject.tag = value; }
		public T GetComponent<T>() => mGameObject.GetComponent<T>();
		public void SendMessage(string methodName, object value = null) => mGameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain flag in this stub: changing it sends no OnEnable or OnDisable, which Unity
		/// sends.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool mAwoken, mStarted;
		public Coroutine StartCoroutine(IEnumerator routine) => EngineHost.StartCoroutine(this, routine);
		public void Invoke(string methodName, float time) => StartCoroutine(EngineHost.InvokeLater(this, methodName, time));
		public static void print(object message) => Debug.Log(message);
	}

	public sealed class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float mSeconds;
		public WaitForSeconds(float seconds) { mSeconds = seconds; }
	}

	/// <summary>Position is world: a child keeps its offset from the parent's position. Angles are
	/// Euler degrees, x pitch (positive is nose down), y yaw, z roll, not inherited.</summary>
	public class Transform : Component
	{
		[NonSerialized] internal Transform mParent;
		[NonSerialized] internal List<Transform> mChildren = new List<Transform>();
		Vector3 mOffset;
		Vector3 mEuler;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get => mParent is null ? mOffset : mParent.position + mOffset;
			set => mOffset = mParent is null ? value : value - mParent.position;
		}
		public Vector3 lossyScale => mParent is null ? localScale : Vector3.Scale(mParent.lossyScale, localScale);
		public Vector3 eulerAngles
		{
			get => mEuler;
			set => mEuler = new Vector3(Mathf.Repeat(value.x, 360f), Mathf.Repeat(value.y, 360f), Mathf.Repeat(value.z, 360f));
		}
		/// <summary>
		/// Plain subtraction of the parent's angles, not wrapped, where Unity composes rotations; a
		/// child at 10 under a parent at 350 reads -340 here, 20 in Unity.
		/// </summary>
		public Vector3 localEulerAngles
		{
			get => mParent is null ? mEuler : mEuler - mParent.mEuler;
			set => eulerAngles = mParent is null ? value : value + mParent.mEuler;
		}
		public Quaternion rotation { get => new Quaternion { eulerAngles = mEuler }; set => eulerAngles = value.eulerAngles; }

		public Vector3 forward
		{
			get
			{
				float pitch = mEuler.x * Mathf.Deg2Rad, yaw = mEuler.y * Mathf.Deg2Rad;
				return new Vector3(Mathf.Sin(yaw) * Mathf.Cos(pitch), -Mathf.Sin(pitch), Mathf.Cos(yaw) * Mathf.Cos(pitch));
			}
			set
			{
				float m = value.magnitude;
				if (m < 1e-6f) return;
				eulerAngles = new Vector3(-Mathf.Asin(value.y / m) * Mathf.Rad2Deg, Mathf.Atan2(value.x, value.z) * Mathf.Rad2Deg, 0f);
			}
		}

		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 worldPosition) => forward = worldPosition - position;
		public void Rotate(float x, float y, float z) => eulerAngles = mEuler + new Vector3(x, y, z);

		public Transform parent
		{
			get => mParent;
			set
			{
				Vector3 p = position;
				mParent?.mChildren.Remove(this);
				mParent = value;
				value?.mChildren.Add(this);
				position = p;
			}
		}
		public int childCount => mChildren.Count;
		public Transform GetChild(int index) => mChildren[index];
		/// <summary>
		/// Matches a direct child's exact name only; Unity also takes a path such as "a/b".
		/// </summary>
		public Transform Find(string name) => mChildren.FirstOrDefault(c => c.name == name);
		public Transform FindChild(string name) => Find(name);

		internal IEnumerable<Transform> SelfAndAncestors() { for (Transform t = this; t != null; t = t.mParent) yield return t; }
		internal IEnumerable<Transform> SelfAndDescendants() => new[] { this }.Concat(mChildren.ToList().SelectMany(c => c.SelfAndDescendants()));
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}

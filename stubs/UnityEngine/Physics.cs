// Stand-in for the Unity engine (UnityEngine): box-only physics, rays and a perspective camera.
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	/// <summary>The object's lossyScale box around its position, with no rotation.</summary>
	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform => collider?.transform;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) => Raycast(origin, direction, out hitInfo, float.PositiveInfinity);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) => Cast(origin, direction, maxDistance, null, out hitInfo);

		/// <summary>Nearest active box the ray enters within maxDistance; boxes around the origin are skipped.</summary>
		static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, GameObject ignore, out RaycastHit hitInfo)
		{
			hitInfo = default;
			Vector3 dir = direction.normalized;
			float best = maxDistance;
			foreach (GameObject g in EngineHost.SceneObjects.Where(g => g.activeInHierarchy).ToList())
				foreach (BoxCollider box in g.mComponents.OfType<BoxCollider>())
				{
					if (!box.enabled || (ignore != null && box.transform.SelfAndAncestors().Contains(ignore.transform))) continue;
					Vector3 c = box.transform.position, half = box.transform.lossyScale / 2f;
					float near = float.NegativeInfinity, far = float.PositiveInfinity;
					bool miss = false;
					for (int axis = 0; axis < 3 && !miss; axis++)
					{
						float o = Axis(origin, axis), d = Axis(dir, axis), lo = Axis(c, axis) - Mathf.Abs(Axis(half, axis)), hi = Axis(c, axis) + Mathf.Abs(Axis(half, axis));
						if (Mathf.Abs(d) < 1e-9f) { miss = o < lo || o > hi; continue; }
						float t1 = (lo - o) / d, t2 = (hi - o) / d;
						near = System.Math.Max(near, System.Math.Min(t1, t2));
						far = System.Math.Min(far, System.Math.Max(t1, t2));
						miss = near > far;
					}
					if (miss || near < 0f || near > best) continue;
					best = near;
					hitInfo = new RaycastHit { point = origin + dir * near, distance = near, collider = box };
				}
			return hitInfo.collider != null;
		}

		static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;

		/// <summary>Moves every body that is not kinematic in an exact step under gravity; a body that
		/// would cross a collider stops at the contact point and its object gets OnCollisionEnter.</summary>
		internal static void Step(float dt)
		{
			foreach (Rigidbody body in EngineHost.SceneObjects.Where(g => g.activeInHierarchy).SelectMany(g => g.mComponents.OfType<Rigidbody>()).ToList())
			{
				if (body.isKinematic || body.mDestroyed) continue;
				Vector3 from = body.transform.position, to = from + body.velocity * dt + gravity * (dt * dt / 2f);
				float length = (to - from).magnitude;
				// The body is swept as a single point from its position and needs no collider of
				// its own, unlike Unity, where a body without a collider never collides.
				if (length > 0f && Cast(from, to - from, length, body.gameObject, out RaycastHit hit))
				{
					body.transform.position = hit.point;
					// Stopping dead with zero velocity skips contact resolution; in Unity the body
					// can keep sliding along the surface.
					body.velocity = Vector3.zero;
					EngineHost.Send(body.gameObject, "OnCollisionEnter", new Collision { collider = hit.collider });
				}
				else
				{
					body.transform.position = to;
					body.velocity = body.velocity + gravity * dt;
				}
			}
		}
	}

	/// <summary>A plain perspective camera looking along +z.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main => EngineHost.SceneObjects.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		float Focal => Screen.height / 2f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);

		/// <summary>
		/// Ignores the camera's rotation; in Unity the ray turns with the camera.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) =>
			new Ray(transform.position, new Vector3((position.x - Screen.width / 2f) / Focal, (position.y - Screen.height / 2f) / Focal, 1f));

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(Screen.width / 2f + d.x / d.z * Focal, Screen.height / 2f + d.y / d.z * Focal, d.z);
		}
	}
}

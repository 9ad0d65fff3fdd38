using UnityEngine;

public class ProjectileVelocity {
	
	/// <summary>
	/// The launch speed that takes the dart from its position to the target when launched at
	/// angle degrees above the horizontal under Physics.gravity.
	/// </summary>
	public static float InitialVelocity(Vector3 target, Transform dart, float angle) {
		Vector3 diff = target - dart.position;
		float distance = Mathf.Sqrt(diff.x * diff.x + diff.z * diff.z);
		float radians = angle * Mathf.Deg2Rad;
		float cos = Mathf.Cos(radians);
		return Mathf.Sqrt(-Physics.gravity.y * distance * distance / (2f * cos * cos * (distance * Mathf.Tan(radians) - diff.y)));
	}
}

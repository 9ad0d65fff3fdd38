using UnityEngine;

/// <summary>
/// The camera over the tournament bracket: scrolls until the given match is centred.
/// </summary>
public class CScrollerScr : MonoBehaviour {
	
	public float _Speed = 10f;
	private Vector3 mTarget;
	private bool mbMoving;
	
	/// <summary>
	/// Keeps the camera's own z.
	/// </summary>
	public void moveToPosition(Vector3 position) {
		mTarget = new Vector3(position.x, position.y, transform.position.z);
		mbMoving = true;
	}
	
	void Update() {
		if(mbMoving)
		{
			transform.position = Vector3.MoveTowards(transform.position, mTarget, _Speed * Time.deltaTime);
			mbMoving = transform.position != mTarget;
		}
	}
}

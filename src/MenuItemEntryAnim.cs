using UnityEngine;

/// <summary>
/// Moves its menu item to _EndPos during the screen's entry.
/// </summary>
public class MenuItemEntryAnim : MonoBehaviour {
	
	public Vector3 _EndPos;
	public float _Speed = 5f;
	
	void Update() {
		transform.position = Vector3.MoveTowards(transform.position, _EndPos, _Speed * Time.deltaTime);
	}
}

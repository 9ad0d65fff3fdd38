using UnityEngine;

/// <summary>
/// Holds the message of the PopUp screen; it is visible only while that screen is.
/// </summary>
public class PopUpText : MonoBehaviour {
	
	public GUIText _PopupText;
	
	void Update() {
		_PopupText.enabled = GameObject.Find("PopUp(Clone)") != null;
	}
}

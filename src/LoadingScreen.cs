/*
 * Draws a full-screen splash, hides banner ads on Awake, sets OnLaunch in PlayerPrefs, then loads
 * the Extreme Dart scene after _fDelay seconds.
 */
using UnityEngine;
using System.Collections;

public class LoadingScreen : MonoBehaviour {
	public Texture2D _tSplash;
	public float _fDelay;

	void Awake() {
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);
	}

	void Start() {
		StartCoroutine(LoadGameScene());
	}

	IEnumerator LoadGameScene() {
		PlayerPrefs.SetInt("OnLaunch",1);
		yield return new WaitForSeconds(_fDelay);
		
		Application.LoadLevel("Extreme Dart");
	}
	
	void OnGUI() {
		// The splash is stretched to the current screen size.
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),_tSplash);		
	}
	
}

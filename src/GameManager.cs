/*
 * Keeps a static reference to the most recently constructed GameManager and switches the
 * loading-screen and XP camera objects on or off.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public static GameManager _instance;
	public ScreenManager _MainScreenaManager;
	public GameObject _lodingScreenObj;
	public GameObject _XPCamera;
	
	private GameManager(){
		_instance = this;
	}
	/// <summary>
	/// Does nothing while the object is unassigned.
	/// </summary>
	public void ISActiveXpCamera(bool pState){
		if(_XPCamera != null)
			_XPCamera.SetActive(pState);
	}
	public void IsLodingScreen(bool pState){
		if(_lodingScreenObj !=null)
			_lodingScreenObj.SetActive(pState);
	}
}

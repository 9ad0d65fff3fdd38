using UnityEngine;

/// <summary>
/// Shows one screen at a time from its prefabs, by name.
/// </summary>
public class ScreenManager : MonoBehaviour {
	
	public GameObject[] _Screens;
	public string _FirstScreen = string.Empty;
	public AudioClip button_clip;
	public AudioClip pause_clip;
	
	/// <summary>
	/// The screen shown before the current one; empty when there was none.
	/// </summary>
	public string _PrevScreen = string.Empty;
	
	private GUIItemsManager mCurScreen;
	private string mCurScreenName = string.Empty;
	
	void Start() {
		if(_FirstScreen != string.Empty)
		{
			LoadScreen(_FirstScreen);
		}
	}
	
	/// <summary>
	/// The current screen exits and the named one is instantiated with this manager.
	/// </summary>
	public void LoadScreen(string screenName) {
		string prevScreen = mCurScreenName;
		closeScreenManager();
		_PrevScreen = prevScreen;
		foreach(GameObject screen in _Screens)
		{
			if(screen.name == screenName)
			{
				GameObject obj = (GameObject)Instantiate(screen);
				mCurScreen = obj.GetComponent<GUIItemsManager>();
				mCurScreen._screenManager = this;
				mCurScreenName = screenName;
				return;
			}
		}
		Debug.Log("No screen named " + screenName);
	}
	
	/// <summary>
	/// The current screen exits and none is current.
	/// </summary>
	public void closeScreenManager() {
		if(mCurScreen != null)
		{
			mCurScreen.Exit();
		}
		mCurScreen = null;
		mCurScreenName = string.Empty;
	}
}

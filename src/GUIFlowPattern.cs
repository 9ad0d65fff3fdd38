using UnityEngine;

public class GUIFlowPattern : MonoBehaviour {
	
		
		public GameObject mainmenu2;
		
		public ScreenManager screenManager;
	
	public AudioClip clip;
	
	void Start () 
	{
		if(SoundController.is_sound_enabled == "SoundOn")
				{
	
					AudioSource.PlayClipAtPoint(clip, new Vector3(0, 0, 0));
				}
		
		
		
		generateBG ();
	}
	
  //  mainmenu is the first GUIItemManager which is initiated .. this means that whatever screen we want user to see first .. such as game splashscree , main menu etc.
public void generateBG()
	{
		// mainmenu2 needs a GUIItemsManager. _screenManager is set after the clone's Awake but
		// before its Start.
		GameObject mm = (GameObject) Instantiate(mainmenu2);
		mm.GetComponent<GUIItemsManager>()._screenManager = screenManager;
	}
}

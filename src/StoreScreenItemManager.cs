using UnityEngine;

/// <summary>
/// The store: its own ScreenManager shows the Boards, Darts, Walls and Upgrade sub-screens.
/// </summary>
public class StoreScreenItemManager : GUIItemsManager {
	
	public ScreenManager subScreenManager;
	
	void Start() {
		Init();
	}
	
	/// <summary>
	/// A tab button named Boards, Darts, Walls or Upgrade loads its sub-screen; BackButton closes
	/// the sub-screen and returns to the main screen.
	/// </summary>
	public override void OnSelectedEvent(GUIItem item) {
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
		{
			if(SoundController.is_sound_enabled == "SoundOn")
			{
				AudioSource.PlayClipAtPoint(_screenManager.button_clip, new Vector3(0, 0, 0));
			}
			if(item.name == "BackButton")
			{
				subScreenManager.closeScreenManager();
				_screenManager.LoadScreen("MainScreen");
			}
			else
			{
				subScreenManager.LoadScreen(item.name + "_subScreen");
			}
		}
	}
}

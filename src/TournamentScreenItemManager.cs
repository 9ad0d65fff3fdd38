using UnityEngine;

/// <summary>
/// The tournament's difficulty screen.
/// </summary>
public class TournamentScreenItemManager : GUIItemsManager {
	
	void Start() {
		Init();
	}
	
	/// <summary>
	/// Easy, Medium and Hard set the computer's level 1 to 3 and build the bracket.
	/// </summary>
	public override void OnSelectedEvent(GUIItem item) {
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
		{
			if(SoundController.is_sound_enabled == "SoundOn")
			{
				AudioSource.PlayClipAtPoint(_screenManager.button_clip, new Vector3(0, 0, 0));
			}
			int level = 0;
			switch(item.name)
			{
				case "EasyButton":level=1;
				break;
				
				case "MediumButton":level=2;
				break;
				
				case "HardButton":level=3;
				break;
				
				case "BackButton":
				_screenManager.LoadScreen("MainScreen");
				break;
			}
			if(level > 0)
			{
				GameObject.Find("AI_Darts").GetComponent<AIDart>().diffIndex = level;
				_screenManager.LoadScreen("TournamentPlayScreen");
				GameObject.Find("TournamentDelegate").GetComponent<TournamentDelegate>().CreateTournament();
			}
		}
	}
}

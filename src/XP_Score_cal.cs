using UnityEngine;

/// <summary>
/// The free-play experience bar: the bar shows Xp_level out of 100, and every 100 raise the level.
/// </summary>
public class XP_Score_cal : MonoBehaviour {
	
	public int score;
	public int Xp_level;
	public ProgrssbarScript _ProgressBar;
	public LevelIndicator _LevelIndicator;
	
	void Awake() {
		Xp_level = PlayerPrefs.GetInt("Dart_XP");
	}
	
	void Update() {
		if(Xp_level < 0)
		{
			Xp_level = 0;
		}
		// At 100 the level rises and pays 5 stars.
		if(Xp_level >= 100)
		{
			PlayerPrefs.SetInt("Dart_level", PlayerPrefs.GetInt("Dart_level") + 1);
			_LevelIndicator.updateLevel();
			PlayerPrefs.SetInt("dart_stars_value", PlayerPrefs.GetInt("dart_stars_value") + 5);
			Xp_level -= 100;
		}
		_ProgressBar._dummyCompletion = Xp_level / 100f;
	}
}

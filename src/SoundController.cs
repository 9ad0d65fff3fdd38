/*
 * Loads the saved "SoundCondition" string into a static field that other scripts compare with
 * "SoundOn".
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
	
	public static string is_sound_enabled; //whether music/sound are enabled/disabled!
	
	void Awake()
	{
		is_sound_enabled=PlayerPrefs.GetString("SoundCondition");
	}
}

/*
 * Checks experience and level. Each dart adds experience by its multiplier, every hundred raises
 * the saved level, shown as two digit textures, and a new level pays stars. A bust takes
 * experience away, and the progress bar follows the experience in small eased steps.
 */
using UnityEngine;
using Xunit;

public class ExperienceTests : GameTest
{
	[Fact]
	public void EachDartEarnsExperienceAndAHundredRaisesTheLevel()
	{
		PlayerPrefs.SetInt("Dart_XP", 98);
		PlayerPrefs.SetInt("Dart_level", 9);
		Run("click PlayButton", "wait 1");
		XP_Score_cal xp = Game.user_dart_controll.xp_score_cal;
		LevelIndicator level = Find("Level").GetComponent<LevelIndicator>();
		// The level shows as two digit textures, tens first: 9 reads as 0 and 9.
		Assert.Equal(new[] { "0", "9" }, new[] { level.texture_array[0].name, level.texture_array[1].name });
		// 98 plus D_3's 2 makes 100, so the experience wraps to 0 and the level goes from 9 to 10.
		Throw("D_3");
		Assert.Equal(0, xp.Xp_level);
		// D_3 scores 3 x 2 = 6, and the score counts 6 times the multiplier 2; T_20 below adds 60
		// x 3 = 180.
		Assert.Equal(12, xp.score);
		Assert.Equal(10, PlayerPrefs.GetInt("Dart_level"));
		Assert.Equal(5, PlayerPrefs.GetInt("dart_stars_value"));
		Assert.Equal(new[] { "1", "0" }, new[] { level.texture_array[0].name, level.texture_array[1].name });
		Assert.Equal("10", level.transform.GetChild(0).GetComponent<Renderer>().material.mainTexture.name + level.transform.GetChild(1).GetComponent<Renderer>().material.mainTexture.name);

		Throw("T_20");
		Assert.Equal(3, xp.Xp_level);
		Assert.Equal(12 + 180, xp.score);
		// The bar eases from 0.98 toward 0.03 by 0.001 each fixed step.
		ProgrssbarScript bar = Find("Bar").GetComponent<ProgrssbarScript>();
		Assert.Equal(0.03f, bar._dummyCompletion, 3);
		Assert.InRange(bar._Completion, 0.03f, 0.97f);
		// From 0.98 down to 0.03 is 950 steps of 0.001, so the long wait lets the bar settle, and
		// its x scale then matches.
		Run("wait 20");
		Assert.Equal(0.03f, bar._Completion, 3);
		Assert.Equal(0.03f, Find("Bar").transform.localScale.x, 3);
	}

	[Fact]
	public void ABustCostsTwoAndExperienceNeverGoesBelowZero()
	{
		Run("click PlayButton", "wait 1");
		XP_Score_cal xp = Game.user_dart_controll.xp_score_cal;
		// A total of 10 minus S_20's 20 goes below zero, which is a bust.
		SetPlayerTotal(10);
		Throw("S_20");
		// S_20 earned 1, the bust took 2, and the bar keeps 0.
		Assert.Equal(0, xp.Xp_level);
		// A win keeps the experience: D_10 earned 2.
		SetPlayerTotal(20);
		Throw("D_10");
		// Read from saved settings, so the value has been written out, not only held in xp.
		Assert.Equal(2, PlayerPrefs.GetInt("Dart_XP"));
	}
}

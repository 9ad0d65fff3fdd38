/*
 * Checks the first launch. The loading level hands over to level 1 with the main menu, and saved
 * settings are seeded with 5000 coins, no stars, sound on, and the first board, darts and walls in
 * use.
 */
using UnityEngine;
using Xunit;

public class LoadingTests : GameTest
{
	[Fact]
	public void TheLoadingScreenLoadsTheGameAndTheFirstLaunchSeedsTheShop()
	{
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("OnLaunch"));
		Assert.True(Shown("MainScreen"));
		Assert.Equal(5000, PlayerPrefs.GetInt("dart_coins_value"));
		Assert.Equal(0, PlayerPrefs.GetInt("dart_stars_value"));
		Assert.Equal("SoundOn", PlayerPrefs.GetString("SoundCondition"));
		Assert.Equal(1, PlayerPrefs.GetInt("BoardsActive"));
		Assert.Equal(1, PlayerPrefs.GetInt("DartsActive"));
		Assert.Equal(1, PlayerPrefs.GetInt("WallsActive"));
		Assert.Equal("5000", Text("CoinsText"));

		// Later launches keep what was earned and spent.
		PlayerPrefs.SetInt("dart_coins_value", 120);
		// The reload shows the stored 120, so the seeding does not happen again.
		Application.LoadLevel(Application.loadedLevel);
		Run("wait 1");
		Assert.Equal("120", Text("CoinsText"));
	}
}

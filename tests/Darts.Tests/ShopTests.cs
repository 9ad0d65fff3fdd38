/*
 * Drives the store. Boards, darts and walls are bought with coins and then selected, and each
 * item's buy and select buttons are enabled or disabled to match. When coins are short, a pop-up
 * names the coins needed. Upgrades cost rising numbers of stars up to a cap of five. Choices
 * stored in saved settings take effect on textures, sound, target speed and size when a game
 * starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	/// <summary>
	/// Reads the button component's enabled flag, which the store sets to show what can be clicked.
	/// </summary>
	static bool Enabled(string button) => Find(button).GetComponent<GUIItemButton>().enabled;

	[Fact]
	public void BuyingAndSelectingBoardsDartsAndWalls()
	{
		Run("click StoreButton", "wait 1");
		Assert.True(Shown("Boards_subScreen"));
		// The first board is owned and in use; the others are for sale.
		Assert.False(Enabled("BoardsBuy1"));
		Assert.False(Enabled("BoardsActive1"));
		Assert.True(Enabled("BoardsBuy2"));
		Assert.False(Enabled("BoardsActive2"));

		// Board 2 costs 3000 of the 5000 seeded coins.
		Run("click BoardsBuy2");
		Assert.Equal(2000, PlayerPrefs.GetInt("dart_coins_value"));
		Assert.Equal("2000", Text("CoinsText"));
		Assert.False(Enabled("BoardsBuy2"));
		Assert.True(Enabled("BoardsActive2"));
		Run("click BoardsBuy4", "wait 1");
		// Board 4 needs 7000, so the 2000 coins stay and its buy button remains enabled.
		Assert.Equal(2000, PlayerPrefs.GetInt("dart_coins_value"));
		Assert.True(Enabled("BoardsBuy4"));
		Assert.True(Shown("PopUp"));
		Assert.Equal("7000 Coins Required", Text("PopUpMessage"));
		Run("click BoardsActive2");
		Assert.Equal(2, PlayerPrefs.GetInt("BoardsActive"));
		Assert.False(Enabled("BoardsActive2"));
		// Selecting board 2 frees board 1's select button.
		Assert.True(Enabled("BoardsActive1"));

		Run("click Darts", "wait 1");
		// Opening the darts tab replaces the boards sub-screen.
		Assert.False(Shown("Boards_subScreen"));
		PlayerPrefs.SetInt("dart_coins_value", 3000);
		Run("click DartsBuy2", "click DartsActive2");
		Assert.Equal(2, PlayerPrefs.GetInt("DartsActive"));
		// Darts 2 uses up the 3000 set just before, so it costs 3000.
		Assert.Equal(0, PlayerPrefs.GetInt("dart_coins_value"));
		Run("click Walls", "wait 1", "click WallsBuy3", "wait 1");
		// Walls 3 needs 4000, and no coins are left.
		Assert.Equal("4000 Coins Required", Text("PopUpMessage"));
		Assert.True(Enabled("WallsBuy3"));

		Run("click BackButton", "wait 1");
		Assert.True(Shown("MainScreen"));
		Assert.False(Shown("Walls_subScreen"));
	}

	[Fact]
	public void UpgradesCostStarsAndStopAtFive()
	{
		Run("click StoreButton", "wait 1", "click Upgrade", "wait 1", "click TargetUpgradeButton", "wait 1");
		Assert.Equal("Stars Required", Text("PopUpMessage"));
		Assert.Equal(0, PlayerPrefs.GetInt("dart_target_size"));

		PlayerPrefs.SetInt("dart_stars_value", 180);
		// The stars are written straight to saved settings, and the store picks them up on the
		// next click.
		for (int i = 0; i < 6; i++) Run("click TargetUpgradeButton");
		// 5 + 15 + 25 + 50 + 75, and nothing at the cap.
		Assert.Equal(5, PlayerPrefs.GetInt("dart_target_size"));
		// 180 - 170 = 10.
		Assert.Equal(10, PlayerPrefs.GetInt("dart_stars_value"));
		Assert.Equal("10", Text("StarsText"));
		// At the cap the needed-stars text is a single space.
		Assert.Equal(" ", Text("TargetStartsneededText"));
		Assert.All(Enumerable.Range(1, 5), i => Assert.Equal("Star", Find("TargetStarImage" + i).GetComponent<GUITexture>().texture.name));

		// Stability's first level costs 5 of the 10 stars; the second needs 20, which the
		// remaining 5 cannot pay.
		Run("click StabilityUpgradeButton", "click StabilityUpgradeButton");
		Assert.Equal(1, PlayerPrefs.GetInt("dart_target_speed"));
		Assert.Equal(5, PlayerPrefs.GetInt("dart_stars_value"));
		Assert.Equal("20 Stars Required", Text("StabilityStartsneededText"));
		Assert.Equal("StarEmpty", Find("StabilityStarImage2").GetComponent<GUITexture>().texture.name);
	}

	[Fact]
	public void TheShopsChoicesApplyWhenAGameStarts()
	{
		// Saved indexes count from 1 while the arrays count from 0. So WallsActive 2 picks
		// environ[1] and env_clips[1], DartsActive 3 picks dart_textures[2], and BoardsActive 4
		// picks board_textures[3].
		PlayerPrefs.SetInt("WallsActive", 2);
		PlayerPrefs.SetInt("DartsActive", 3);
		PlayerPrefs.SetInt("BoardsActive", 4);
		PlayerPrefs.SetInt("dart_target_speed", 5);
		PlayerPrefs.SetInt("dart_target_size", 4);
		Run("click PlayButton", "wait 1");
		// Assert.Same checks the very objects from the game's arrays, not equal copies.
		Assert.Same(Game.environ[1], Game.Environment.GetComponent<Renderer>().material.mainTexture);
		Assert.Same(Game.env_clips[1], Game.Environment.GetComponent<AudioSource>().clip);
		Assert.Same(Game.dart_textures[2], Game.userTexture);
		Assert.Same(Game.dart_textures[2], Game.userMaterial.mainTexture);
		Assert.Same(Game.board_textures[3], Game.boardmat.mainTexture);
		// Target speed level 5 gives 0.02, and target size level 4 gives a 0.9 x scale.
		Assert.Equal(0.02f, Game.swipecontroll.targetSpeed);
		Assert.Equal(0.9f, Game.targetsize.localScale.x);
	}
}

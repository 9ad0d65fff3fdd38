/*
 * Covers pausing. Escape or the pause button opens the pause screen and disables swiping; Escape
 * or Resume closes it. Restart resets the game to 501, and Menu returns to the main menu with the
 * game stopped. Escape also leaves the score card and the rules screen, and rules opened from the
 * pause screen lead back to it.
 */
using UnityEngine;
using Xunit;

public class PauseTests : GameTest
{
	[Fact]
	public void PauseResumeAndRestartByButtonsAndTheBackKey()
	{
		Run("click PlayButton", "wait 1");
		// 501 - 60 = 441, which the touch made while paused must not change.
		Throw("T_20");
		Run("key Escape", "wait 1");
		Assert.True(Shown("PausedScreenNew"));
		Assert.True(Game._IsPaused);
		Assert.False(Game.swipecontroll.enabled);
		// In free play the pause screen keeps Restart.
		Assert.True(Find("Restart") != null && Find("SplashLoading") == null);
		Run("touch T_20", "wait 0.5");
		Assert.Equal(441, Game.TotalPlayerScore);
		Run("key Escape", "wait 1");
		Assert.True(Shown("PauseButton"));
		Assert.False(Game._IsPaused);
		Assert.True(Game.swipecontroll.enabled);

		Run("click PauseButton", "wait 1", "click Restart", "wait 1");
		Assert.True(Shown("PauseButton"));
		Assert.Equal(501, Game.TotalPlayerScore);
		// Restart also clears the experience score.
		Assert.Equal(0, Game.user_dart_controll.xp_score_cal.score);
		Throw("S_1");
		Assert.Equal(500, Game.TotalPlayerScore);

		Run("click PauseButton", "wait 1", "click Resume", "wait 1");
		Assert.True(Game.swipecontroll.enabled);
		Run("click PauseButton", "wait 1", "click Menu", "wait 2");
		Assert.True(Shown("MainScreen"));
		Assert.False(Controller.GameStarted);
		Assert.False(Game.enabled);
	}

	[Fact]
	public void TheBackKeyLeavesTheScoreCardAndTheRulesForTheMenu()
	{
		Run("click PlayButton", "wait 1");
		SetPlayerTotal(2);
		Throw("D_1");
		Run("wait 1");
		Assert.True(Shown("ScoreCard"));
		Run("key Escape", "wait 2");
		Assert.True(Shown("MainScreen"));
		Assert.False(Controller.GameStarted);

		Run("click RulesButton", "wait 1");
		Assert.True(Shown("TutorialScreen"));
		// The sound buttons belong to the main menu and are gone while the rules show.
		Assert.Null(Find("SoundOn"));
		Run("key Escape", "wait 1");
		Assert.True(Shown("MainScreen"));
		Assert.NotNull(Find("SoundOn"));
	}

	[Fact]
	public void TheRulesFromThePauseScreenReturnToIt()
	{
		Run("click PlayButton", "wait 1", "click PauseButton", "wait 1", "click RulesButton", "wait 1");
		Assert.True(Shown("TutorialScreen"));
		// The screen manager remembers the pause screen, which the tutorial's back button returns
		// to.
		Assert.Equal("PausedScreenNew", Game._ScreenManager._PrevScreen);
		Run("click BackButtonFromTutorial", "wait 1");
		Assert.True(Shown("PausedScreenNew"));
		Assert.False(Shown("TutorialScreen"));
	}
}

/*
 * Plays a first game by scripted input, checking that two tutorial pages appear, each touch closes
 * one without scoring, and replaying from the menu skips them.
 */
using Xunit;

public class TutorialTests : GameTest
{
	[Fact]
	public void TheFirstGameShowsTwoPagesThatTouchesTurnAndCloseOnlyOnce()
	{
		Controller.showtutorial = 0;
		Run("click PlayButton", "wait 1");
		Assert.True(Shown("tutorialPanel1"));
		Run("touch T_20", "wait 0.2");
		Assert.False(Shown("tutorialPanel1"));
		Assert.True(Shown("tutorialPanel2"));
		Run("touch T_20", "wait 0.2");
		Assert.False(Shown("tutorialPanel2"));
		Assert.Equal(1, Controller.showtutorial);
		// Turning the pages threw no dart.
		Assert.Equal(501, Game.TotalPlayerScore);
		Throw("T_20");
		// A treble twenty scores 60, so 501 drops to 441.
		Assert.Equal(441, Game.TotalPlayerScore);

		Run("click PauseButton", "wait 1", "click Menu", "wait 2", "click PlayButton", "wait 1");
		Assert.False(Shown("tutorialPanel1"));
	}
}

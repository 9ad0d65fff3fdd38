/*
 * Plays the free 501 game. Points come off the total, and a bust restores the turn's starting
 * total. Finishing exactly on zero opens the score card with darts used, score, high score and
 * coins. SetPlayerTotal sets totals directly so that a single dart can finish.
 */
using UnityEngine;
using Xunit;

public class FreePlayTests : GameTest
{
	[Fact]
	public void AFreeGameCountsDownToExactlyZeroAndOpensTheScoreCard()
	{
		Run("click PlayButton", "wait 1");
		Assert.Equal(1, Game.GameMode);
		// The menu music object is gone once the game starts.
		Assert.Null(Find("MainBG(Clone)"));
		Throw("T_20", "T_20", "T_20");
		// Three treble twenties take 180 from 501.
		Assert.Equal(321, Game.TotalPlayerScore);
		Assert.Equal("321", Text("Total_PlayerScore"));
		// 321 - 240 - 57 - 24 = 0, an exact finish on a double.
		Throw("T_20", "T_20", "T_20", "T_20", "T_19", "D_12");
		Run("wait 1");

		Assert.True(Game.gameFinshed);
		Assert.True(Shown("ScoreCard"));
		Assert.Equal("9", Text("NumberOfDarts"));
		// 7 x 60 x 3 + 57 x 3 + 24 x 2
		Assert.Equal("1479", Text("ScoreText"));
		Assert.Equal("1479", Text("HighScoreText"));
		// The coins earned for the score are added to the 5000 seeded on first launch.
		Assert.Equal("200", Text("NumberOfCoins"));
		Assert.Equal("5200", Text("CoinsText"));

		Run("click RetryButton", "wait 1");
		Assert.True(Shown("PauseButton"));
		Assert.Equal(501, Game.TotalPlayerScore);
		Assert.Equal(0, Game.dartsused);
		Throw("S_5");
		Assert.Equal(496, Game.TotalPlayerScore);
	}

	[Fact]
	public void ABustRestoresTheTurnsTotalAndMarksTheDartsLeft()
	{
		Run("click PlayButton", "wait 1");
		SetPlayerTotal(30);
		// 30 - 10 leaves 20 and moves on to the second dart of the turn.
		Throw("S_10");
		Assert.Equal(20, Game.TotalPlayerScore);
		Assert.Equal(1, Game.sequence);
		Throw("T_20");
		Assert.Equal(30, Game.TotalPlayerScore);
		// The third dart's score slot shows X for the dart not thrown.
		Assert.Equal("X", Game.user_dart_controll.scoreText[2].GetComponent<TextMesh>().text);
		Assert.False(Game.gameFinshed);
		// The bust ended the turn: the next dart starts a new one from 30.
		Assert.Equal(0, Game.sequence);
		// D_15 takes exactly 30.
		Throw("D_15");
		Assert.True(Game.gameFinshed);
	}

	[Fact]
	public void EachCardBandPaysItsCoins()
	{
		Run("click PlayButton", "wait 1");
		SetPlayerTotal(50);
		Game.user_dart_controll.xp_score_cal.score = 1700;
		Throw("Bull'sEye_25");
		Run("wait 1");
		// 1700 + 50 x 2 = 1800 is above 1750.
		Assert.Equal("300", Text("NumberOfCoins"));
	}
}

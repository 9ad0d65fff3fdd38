/*
 * Plays the tournament. TournamentDelegate builds a bracket of nodes whose _CharacterTag,
 * _ProgressState and _Player1/_Player2 feeders record who plays and who won. A won match moves the
 * player to the next round's node, and a lost match ends on the lose screen. Matches alternate
 * three-dart turns between the player and AIDart, whose aim depends on its total and difficulty
 * index, and three wins pay a final reward. Helpers read nodes, count cross markers and read the
 * lines' colours.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TournamentTests : GameTest
{
	/// <summary>
	/// Reads the bracket component of a named scene object, so the bracket must be on screen.
	/// </summary>
	static TournamentSectionObject Node(string name) => Find(name).GetComponent<TournamentSectionObject>();

	/// <summary>
	/// Counts every Cross(Clone) in the scene, so it drops to 0 once the bracket is gone.
	/// </summary>
	static int Crosses => EngineHost.SceneObjects.Count(g => g.name == "Cross(Clone)");

	/// <summary>The three lines to the node's first feeder, then the three to its second.</summary>
	static string LineColors(string name) => string.Concat(Enumerable.Range(0, 6).Select(i => Find(name).transform.GetChild(i).GetComponent<Renderer>().material.color.Equals(Color.green) ? "G" : "-"));

	/// <summary>Wins the match in play with one dart, as the player's finish would.</summary>
	static void WinMatch()
	{
		// 40 - 40 = 0 on a double, an exact finish.
		SetPlayerTotal(40);
		Throw("D_20");
		Run("wait 0.5");
	}

	[Fact]
	public void AWonMatchAgainstTheComputerLeadsToTheNextRound()
	{
		Run("click TournamentButton", "wait 1", "click MediumButton", "wait 1");
		// Medium sets the computer's difficulty index to 2.
		Assert.Equal(2, Find("AI_Darts").GetComponent<AIDart>().diffIndex);
		Assert.True(Shown("TournamentPlayScreen"));
		Assert.Equal(TournamentProgressState.Active, Node("Round1_Match1")._ProgressState);
		Assert.Equal("Player", Node("Entrant1")._CharacterTag);
		// The opponent's display name is "player" followed by its node tag from the fourth
		// character on.
		Assert.Equal("player" + Node("Entrant2")._CharacterTag.Substring(3), PlayerPrefs.GetString("player2Display"));

		Run("click TournamentPlayButton", "wait 1");
		Assert.Equal(2, Game.GameMode);
		// The bracket object is gone during play; it is back between matches.
		Assert.Null(Find("TournamentHandler2(Clone)"));
		Throw("T_20", "T_20", "T_20");
		// The third dart hands the turn to the computer, which throws three and hands it back.
		Assert.True(Game.ai_turn);
		Assert.False(Game.user_dart_controll.enabled);
		Run("wait 3");
		Assert.True(Game.user_turn);
		Assert.Equal(321, Game.TotalPlayerScore);
		// The computer's three darts take between 3 and 180 points, so its total ends between 321
		// and 498.
		Assert.InRange(Game.TotalCpuScore, 321, 498);

		WinMatch();
		Assert.True(Shown("WonScreen"));
		Assert.Equal(1, Game.tournamentcount);
		Run("click NextTournamentButton", "wait 1");
		Assert.True(Shown("TournamentInGamePlayScreen"));
		Assert.Equal("Player", Node("Round1_Match1")._CharacterTag);
		Assert.Equal(TournamentProgressState.Active, Node("Round2_Match1")._ProgressState);
		Run("click TournamentInGamePlayButton", "wait 1");
		// A new match resets both totals to 501, and the player throws first.
		Assert.Equal(501, Game.TotalPlayerScore);
		Assert.Equal(501, Game.TotalCpuScore);
		Assert.True(Game.user_turn);
	}

	[Fact]
	public void TheSkipBetweenMatchesEndsTheTournament()
	{
		StartTournament("EasyButton");
		WinMatch();
		Run("click NextTournamentButton", "wait 1");
		Assert.NotNull(Find("TournamentHandler2(Clone)"));
		Assert.Null(GameHost.Run("click SkipButton"));
		Run("wait 2");
		Assert.True(Shown("MainScreen"));
		Assert.Null(Find("TournamentHandler2(Clone)"));
		Assert.False(Game.enabled);
	}

	[Fact]
	public void ThreeWinsPayTheFinalRewardByDifficulty()
	{
		StartTournament("HardButton");
		for (int match = 1; match <= 3; match++)
		{
			WinMatch();
			Run("click NextTournamentButton", "wait 1", "click TournamentInGamePlayButton", "wait 1");
		}
		Assert.True(Shown("TournamentFinalWonScreen"));
		// Hard pays 15000, added to the 5000 seeded coins for 20000.
		Assert.Equal("15000", Text("CoinsEarnedText"));
		Assert.Equal(20000, PlayerPrefs.GetInt("dart_coins_value"));
		Run("key Escape", "wait 2");
		Assert.True(Shown("MainScreen"));
	}

	[Fact]
	public void ALostMatchReturnsToTheMenu()
	{
		StartTournament("EasyButton");
		// The player's three singles change little; the computer then has 40 left on its turn.
		Game.TotalCpuScore = 40;
		Throw("S_1", "S_1", "S_1");
		// At 40 the computer goes for D_20.
		Run("wait 3");
		// Reaching exactly 0 shows the computer's finishing dart hit.
		Assert.Equal(0, Game.TotalCpuScore);
		Assert.True(Shown("LoseScreen"));
		Run("click TournmentLoseButton", "wait 2");
		Assert.True(Shown("MainScreen"));
		Assert.False(Game.enabled);
	}

	[Fact]
	public void TheRulesFromTheBracketDropItAndTheWayBackBuildsItAgain()
	{
		Run("click TournamentButton", "wait 1", "click EasyButton", "wait 1", "click RulesButton", "wait 1");
		Assert.True(Shown("TutorialScreen"));
		Assert.Null(Find("TournamentHandler2(Clone)"));
		Run("click BackButtonFromTutorial", "wait 1");
		Assert.True(Shown("TournamentPlayScreen"));
		Assert.Equal(TournamentProgressState.Active, Node("Round1_Match1")._ProgressState);
		Run("click TournamentBackButton", "wait 1");
		Assert.True(Shown("TournamentScreen"));
		Assert.Null(Find("TournamentHandler2(Clone)"));
		Run("click BackButton", "wait 1");
		Assert.True(Shown("MainScreen"));
	}

	[Fact]
	public void EachWinMovesThePlayerUpAndTheBracketCameraToTheNextMatch()
	{
		Run("click TournamentButton", "wait 1", "click EasyButton", "wait 1");
		TournamentDelegate tournament = Find("TournamentDelegate").GetComponent<TournamentDelegate>();
		// _ShowTrail on the player's entrant turns on the green trail lines as the player wins.
		Node("Entrant1")._ShowTrail = true;
		string[] firstRound = { "Round1_Match2", "Round1_Match3", "Round1_Match4" };
		Assert.All(firstRound, m => Assert.Equal(TournamentProgressState.UnDecided, Node(m)._ProgressState));

		// Called directly, without playing the match, to step the bracket as a win would.
		tournament.OnPlayerProgressMatch();
		Assert.Equal("Player", Node("Round1_Match1")._CharacterTag);
		Assert.Equal(TournamentProgressState.Decided_WinnerIs1, Node("Round1_Match1")._ProgressState);
		// The player's trail shows on the lines to the winner; each decided match gets one cross.
		Assert.Equal("GGG---", LineColors("Round1_Match1"));
		// Round 1 has four matches, all now decided, so there are four crosses.
		Assert.Equal(4, Crosses);
		// The computer-only matches before the player's next one were decided, each by one of its pair.
		foreach (string m in firstRound)
		{
			TournamentSectionObject node = Node(m);
			Assert.Contains(node._CharacterTag, new[] { node._Player1, node._Player2 }.Select(p => p.GetComponent<TournamentSectionObject>()._CharacterTag));
		}
		Assert.Equal(TournamentProgressState.Active, Node("Round2_Match1")._ProgressState);
		Assert.Equal(TournamentProgressState.UnDecided, Node("Round2_Match2")._ProgressState);
		Transform view = Find("BracketCamera").transform;
		// The bracket camera moves over time, so it is checked after the wait, at the node's x and
		// y with z fixed at -10.
		Run("wait 2");
		Assert.Equal(Node("Round2_Match1").transform.position.x, view.position.x, 3);
		Assert.Equal(Node("Round2_Match1").transform.position.y, view.position.y, 3);
		Assert.Equal(-10f, view.position.z, 3);

		tournament.OnPlayerProgressMatch();
		Assert.Equal("Player", Node("Round2_Match1")._CharacterTag);
		Assert.NotEqual(string.Empty, Node("Round2_Match2")._CharacterTag);
		Assert.Equal(TournamentProgressState.Active, Node("Round3_Match1")._ProgressState);
		tournament.OnPlayerProgressMatch();
		Assert.Equal("Player", Node("Round3_Match1")._CharacterTag);
		Assert.Equal("GGG---", LineColors("Round3_Match1"));
		// Four crosses in round 1, two in round 2 and one in round 3 make seven.
		Assert.Equal(7, Crosses);
		Run("click TournamentBackButton", "wait 1");
		// Leaving the bracket removes every cross.
		Assert.Equal(0, Crosses);
	}

	/// <summary>
	/// At 501 the computer aims High at level 3 and Low at level 1, but High again at level 1 when
	/// the player is down to 300. At 80 it aims at HardTarget, at 32 at D_16 to finish, and at 33
	/// at TempTarget.
	/// </summary>
	[Theory]
	[InlineData(501, 501, 3, "High")]
	[InlineData(501, 501, 1, "Low")]
	[InlineData(501, 300, 1, "High")]
	[InlineData(80, 501, 2, "HardTarget")]
	[InlineData(32, 501, 1, "D_16")]
	[InlineData(33, 501, 1, "TempTarget")]
	public void TheComputerAimsByItsScoreAndLevel(int cpuTotal, int playerTotal, int level, string aimedAt)
	{
		StartTournament("EasyButton");
		AIDart ai = Find("AI_Darts").GetComponent<AIDart>();
		ai.diffIndex = level;
		Game.TotalCpuScore = cpuTotal;
		Game.TotalPlayerScore = playerTotal;
		// changeToAi hands over the turn at once; one short wait later the aim is set.
		Game.changeToAi();
		Run("wait 0.1");
		// A prefix match on the parent's name, so numbered variants of the aimed object pass.
		Assert.StartsWith(aimedAt, ai.target.parent.name);
		Assert.Equal(level, ai.diffIndex);
		// With no spread the computer's dart lands on the segment it aimed at.
		Physics.Raycast(ai.target.position, Vector3.forward, out RaycastHit aimed);
		// Runs single frames, at most 120, until the computer's dart moves the turn sequence off
		// 0.
		for (int frame = 0; frame < 120 && Game.sequence == 0; frame++) EngineHost.RunFrame();
		Assert.Equal(ScoreCalculation.ScoreValue(aimed.transform.name), ai.score);
		Assert.Equal(cpuTotal - ai.score, Game.TotalCpuScore);
	}
}

using System;
using NativeAds;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts the host as the program does, from fresh saved settings, and runs the loading
/// screen into the main menu. Scripts' exceptions fail the test.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Controller.showtutorial = 1;
		Controller.GameStarted = false;
		ExternalInterfaceHandler.Instance.BuildType = eEXTERNAL_Build_Type.Free;
		NativeBridge.AnswerPurchasesAsPaid(false);
		UnityEngine.Random.InitState(7);
		EngineHost.Errors.Clear();
		GameHost.Start();
		Run("wait 1.5");
	}

	public void Dispose() => Assert.Empty(EngineHost.Errors);

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands) GameHost.Run(command);
	}

	protected static Controller Game => Controller._ObjCntrlr;

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static string Text(string name)
	{
		GameObject obj = GameObject.Find(name);
		return obj.GetComponent<GUIText>()?.text ?? obj.GetComponent<TextMesh>().text;
	}

	protected static bool Shown(string screen) => Find(screen + "(Clone)") != null;

	protected static void Throw(params string[] segments)
	{
		foreach (string segment in segments) Run("touch " + segment, "wait 0.6");
	}

	/// <summary>The player's side needs only this one dart to finish.</summary>
	protected static void SetPlayerTotal(int total)
	{
		Game.TotalPlayerScore = total;
		Game.pre_TotalPlayerScore = total;
	}

	protected static void StartTournament(string level)
	{
		Run("click TournamentButton", "wait 1", "click " + level, "wait 1", "click TournamentPlayButton", "wait 1");
	}
}

/*
 * Checks the ad side of the game. The remove-ads purchase is stored under dart_adds and hides its
 * button, and a premium build hides the button too. Banner and full-screen requests show up as
 * "[native] ..." console lines, and a callback message can end a game. Each test starts from the
 * base class's fresh state: saved settings wiped, a Free build, and purchases answered unpaid.
 */
using System;
using System.IO;
using NativeAds;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
	[Fact]
	public void RemovingAdsIsAnsweredUnpaidAndTheButtonStays()
	{
		// The base class set purchases to be answered unpaid, so the flag stays 0 and the button
		// remains.
		Run("click RemoveAdsButton");
		Assert.NotNull(Find("RemoveAdsButton"));
		Assert.Equal(0, PlayerPrefs.GetInt("dart_adds"));
	}

	[Fact]
	public void APaidAnswerStoresTheFlagAndHidesTheButtonForGood()
	{
		NativeBridge.AnswerPurchasesAsPaid(true);
		Run("click RemoveAdsButton");
		Assert.Equal(1, PlayerPrefs.GetInt("dart_adds"));
		Assert.Null(Find("RemoveAdsButton"));
		// LoadLevel only queues the reload for the end of the frame, so the wait is needed before
		// checking the rebuilt menu; the stored flag keeps the button away after the rebuild.
		Application.LoadLevel(Application.loadedLevel);
		Run("wait 1");
		Assert.True(Shown("MainScreen"));
		Assert.Null(Find("RemoveAdsButton"));
	}

	[Fact]
	public void APremiumBuildHidesTheButton()
	{
		ExternalInterfaceHandler.Instance.BuildType = eEXTERNAL_Build_Type.Premium;
		Application.LoadLevel(Application.loadedLevel);
		Run("wait 1");
		Assert.Null(Find("RemoveAdsButton"));
	}

	[Fact]
	public void AdRequestsGoToTheNativeSideAndTheBackKeyQuits()
	{
		// The native calls are seen only as console lines. The output is captured and put back in
		// finally, even if a step throws, so later tests write to the real console.
		TextWriter console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try
		{
			Application.LoadLevel(Application.loadedLevel);
			Run("wait 1", "click PlayButton", "wait 1", "click PauseButton", "wait 1", "click Restart", "wait 1");
		}
		finally { Console.SetOut(console); }
		Assert.Contains("[native] Initialize", log.ToString());
		Assert.Contains("[native] Show_Banner_Bottom_Ads", log.ToString());
		Assert.Contains("[native] Show_Banner_Top_Ads", log.ToString());
		Assert.Contains("[native] Hide_Banner_Ads", log.ToString());
		Assert.Contains("[native] Show_FullScreen_Ads 2", log.ToString());
		// The in-game pause button, once in, turns background full ads off.
		Assert.Equal(eEXTERNAL_BackGround_FullAds.Deactivate, ExternalInterfaceHandler.Instance.ExternalBackGroundAds);

		// Escape on the main menu is expected to ask the host to quit.
		Run("click PauseButton", "wait 1", "click Menu", "wait 2", "key Escape");
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void TheNativeCallbackOkReturnsToTheMenu()
	{
		// Any answer other than ok leaves the game running with its pause button.
		Run("click PlayButton", "wait 1", "message PauseButton(Clone) ReceiveMsgFromXcode no", "wait 1");
		Assert.True(Shown("PauseButton"));
		Run("message PauseButton(Clone) ReceiveMsgFromXcode ok", "wait 1");
		Assert.True(Shown("MainScreen"));
		Assert.False(Controller.GameStarted);
	}
}

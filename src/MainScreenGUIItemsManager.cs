/*
 * Runs every menu and in-game overlay screen of the darts game from one script, picking its
 * behaviour by the name of the cloned GameObject it is attached to, such as "MainScreen(Clone)" or
 * "ScoreCard(Clone)". Awake writes first-launch defaults to PlayerPrefs and hides the remove-ads
 * button. Start then sets the audio volume and does per-screen setup: ad requests, coin rewards
 * and label text. OnSelectedEvent and the Escape check in Update turn button presses into screen
 * loads through _screenManager and into calls on the Controller found on the main camera. State is
 * shared through PlayerPrefs keys and static flags such as Controller.GameStarted and
 * SoundController.is_sound_enabled, and short coroutines delay some steps.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class MainScreenGUIItemsManager : GUIItemsManager
{
	public GameObject _lodimgScreen;
	private GameObject _loading;
	/// <summary>
	/// Hidden in Awake when the dart_adds flag is 1, in RemoveAddsButton for Premium and Custom
	/// builds, and in InAppPurchase after a successful purchase; the first two paths check it for
	/// null.
	/// </summary>
	public GUIItemButton _RemoveAdsButton;
	
	[HideInInspector]
	public GUIItemButton _Restart;
	[HideInInspector]
	public GUIItemButton _CashPlay;
	[HideInInspector]
	public GUIItemButton _Home;
	public GUIItemButton _MenuWinCash;
	public GUIItemButton _MenuPlay;
	public GUIItemButton _MenuTournament;
	public GUIItemButton _MenuStore;
	/// <summary>
	/// Switched off in Awake on the pause screen and switched back on when Menu is chosen from that
	/// screen, just before the scene reload.
	/// </summary>
	public GameObject _SplashLoading;
	/// <summary>
	/// Set only in the ScoreCard branch of Start from the final score, then added to the stored
	/// coin total and shown on the NumberOfCoins label.
	/// </summary>
	private int coinsRewarded;
	/// <summary>
	/// Holds the name of the last item handled by OnSelectedEvent, so OnExitAnimationCompleted can
	/// log which button led to the exit.
	/// </summary>
	private string ButtonEventName = string.Empty;

	public MainScreenGUIItemsManager()
	{
	}

	private void Awake()
	{
		if(transform.name == "PausedScreenNew(Clone)")
		{
			_SplashLoading.SetActive(false);
		}
	    // GetInt returns 0 for a missing key, so createshopfun runs on first launch; it stores
	    // BoardsActive as 1, so later launches skip it.
	    if (PlayerPrefs.GetInt("BoardsActive") == 0)
	    {
	        createshopfun();
	    }
	    
	    // dart_adds is set to 1 by InAppPurchase after a successful request "1", so the button
	    // stays hidden on every later launch.
	    if(PlayerPrefs.GetInt("dart_adds") == 1)
	    {
	    	if(_RemoveAdsButton != null)
	    	{
	    		_RemoveAdsButton.gameObject.SetActive(false);
	    	}
	    }
	    // The build-type check runs 0.05 seconds later through Invoke, which finds the method by
	    // its name string, so renaming RemoveAddsButton would silently stop it from running.
	    Invoke("RemoveAddsButton",0.05f);
	}

	private void RemoveAddsButton()
	{
		// Free builds keep the remove-ads button as it is; Premium and Custom builds hide it; any
		// other value changes nothing.
		switch(ExternalInterfaceHandler.Instance.BuildType)
		{
			case eEXTERNAL_Build_Type.Free:
				break;		
			case eEXTERNAL_Build_Type.Premium:
					if(_RemoveAdsButton != null)
    				{
						_RemoveAdsButton.gameObject.SetActive(false);
					}
				break;
			case eEXTERNAL_Build_Type.Custom:	
					if(_RemoveAdsButton != null)
    				{
						_RemoveAdsButton.gameObject.SetActive(false);
					}
				break;					
		}	
	}//RemoveAddsButton

	/// <summary>
	/// Left empty; the hardware back key is handled instead by the Escape check in Update.
	/// </summary>
	public override void OnBackButtonEvent()
	{
	}

	private void Start()
	{

        // Any other stored value, including a missing key, turns the listener volume fully on.
        if (PlayerPrefs.GetString("SoundCondition") == "SoundOff")
        {
            AudioListener.volume = 0f;
        }
        else
        {
            AudioListener.volume = 1f;
        }
		Init();
		
		// These first three checks are separate ifs, and the else-if chain starts at
		// PausedScreenNew; an instance has one name, so at most one branch does any work.
		if(transform.name == "MainScreen(Clone)")
		{	
			// The main screen sends the Initialize request, hides the loading screen and shows the
			// bottom banner through AdsController.
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize,string.Empty,null);
			GameManager._instance.IsLodingScreen(false);
			
			AdsController();
		}

		if(transform.name == "PauseButton(Clone)")
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads,string.Empty,null);
		}
	    if (transform.name == "PausedScreenNew(Clone)")
	    {
			ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);
	        // In GameMode 2 the Restart button is switched off and Resume's entry animation ends
	        // at y = 0.5, keeping its x and z; PlayButton sets GameMode to 1.
	        if (Camera.main.GetComponent<Controller>().GameMode == 2)
	        {

	            GameObject.Find("Restart").active=false;
	            GameObject.Find("Resume").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(GameObject.Find("Resume").GetComponent<MenuItemEntryAnim>()._EndPos.x,0.5f,GameObject.Find("Resume").GetComponent<MenuItemEntryAnim>()._EndPos.z);
	        }
	    }
	    else if (transform.name == "TournamentFinalWonScreen(Clone)")
	    {
	        AdsController_1();
	        // The reward depends on the AI difficulty: diffIndex 1 gives 5000, 2 gives 10000 and 3
	        // gives 15000, while any other value keeps the default 5000. For example, diffIndex 2
	        // raises a stored 5000 coins to 15000.
	        int coinToReward=5000;
	        if (GameObject.Find("AI_Darts").GetComponent<AIDart>().diffIndex == 1)
	        {
	            coinToReward = 5000;
	        }
	        else if (GameObject.Find("AI_Darts").GetComponent<AIDart>().diffIndex == 2)
	        {
	            coinToReward = 10000;
	        }
	        else if (GameObject.Find("AI_Darts").GetComponent<AIDart>().diffIndex == 3)
	        {
	            coinToReward = 15000;
	        }
	        GameObject.Find("CoinsEarnedText").GetComponent<GUIText>().text = coinToReward.ToString();
	        // Read-modify-write of the coin total; checkcoinsandstars then refreshes the header
	        // labels, which must be active in the scene because GameObject.Find only returns
	        // active objects.
	        PlayerPrefs.SetInt("dart_coins_value", PlayerPrefs.GetInt("dart_coins_value") + coinToReward);
	        checkcoinsandstars();
			
	    }
	    else if (transform.name == "MainBG(Clone)")
	    {
	        // Once a game has started, the rules button on the menu background is hidden.
	        if (Controller.GameStarted)
	        {
	            transform.FindChild("RulesButton").gameObject.SetActive(false);
	        }
	        // Music follows the static sound flag rather than the PlayerPrefs key read above; the
	        // SoundOff and SoundOn handlers update both together.
	        if (SoundController.is_sound_enabled == "SoundOn")
	        {
	            GetComponent<AudioSource>().Play();
	        }
	        GameObject.Find("CoinsText").GetComponent<GUIText>().text = PlayerPrefs.GetInt("dart_coins_value").ToString();
	        GameObject.Find("StarsText").GetComponent<GUIText>().text = PlayerPrefs.GetInt("dart_stars_value").ToString();
	    }
	    else if (transform.name == "ScoreCard(Clone)")
	    {
	        // The score card shows the bottom banner and fills the high score, darts used and
	        // score labels from the Controller's current game.
	        AdsController();
	        GameObject.Find("HighScoreText").GetComponent<GUIText>().text = PlayerPrefs.GetInt("darts_highscore").ToString();
	        GameObject.Find("NumberOfDarts").GetComponent<GUIText>().text = Camera.main.GetComponent<Controller>().dartsused.ToString();
	        GameObject.Find("ScoreText").GetComponent<GUIText>().text = Camera.main.GetComponent<Controller>().user_dart_controll.xp_score_cal.score.ToString();
	        // The stored best is replaced only when the current score is strictly higher, and the
	        // label is written afterwards so it shows the new best.
	        if (PlayerPrefs.GetInt("dart_highscore") < Camera.main.GetComponent<Controller>().user_dart_controll.xp_score_cal.score)
	        {
	            PlayerPrefs.SetInt("dart_highscore", Camera.main.GetComponent<Controller>().user_dart_controll.xp_score_cal.score);
	        }
	        GameObject.Find("HighScoreText").GetComponent<GUIText>().text = PlayerPrefs.GetInt("dart_highscore").ToString();
	        int score = Camera.main.GetComponent<Controller>().user_dart_controll.xp_score_cal.score;
	        // Reward tiers: up to 500 gives 50, 501–1000 gives 100, 1001–1250 gives 150, 1251–1500
	        // gives 200, 1501–1750 gives 250 and above 1750 gives 300. For example, a score of
	        // 1300 earns 200 coins, and a zero or negative score earns 50.
	        if (score <= 500)
	        {
	            coinsRewarded = 50;
	        }
	        else if (score > 500 && score <= 1000)
	        {
	            coinsRewarded = 100;
	        }
	        else if(score > 1000 && score <= 1250)
	        {
	            coinsRewarded = 150;
			}
			else if(score > 1250 && score <= 1500)
			{
				coinsRewarded = 200;
			}
			else if(score > 1500 && score <= 1750)
			{
				coinsRewarded = 250;
			}
			else if(score > 1750)
			{
				coinsRewarded = 300;
			}
	        // The reward is added before the labels are refreshed, so CoinsText shows the new
	        // total.
	        PlayerPrefs.SetInt("dart_coins_value", PlayerPrefs.GetInt("dart_coins_value") + coinsRewarded);
	        checkcoinsandstars();
	        GameObject.Find("NumberOfCoins").GetComponent<GUIText>().text = coinsRewarded.ToString();
	    }
	    else if (transform.name == "TutorialScreen(Clone)")
	    {
	        // Opening the tutorial removes an active PopUp clone; Find returns only the first
	        // match.
	        if (GameObject.Find("PopUp(Clone)") != null)
	        {
	            Destroy(GameObject.Find("PopUp(Clone)").gameObject);
	        }
	        AdsController_1();
	    }
	    else if (transform.name == "TournamentPlayScreen(Clone)")
	    {
	        // The null check is needed because destroybg and TournamentInGamePlayButton destroy
	        // the menu background.
	        GameObject mainBg = GameObject.Find("MainBG(Clone)");
	        if (mainBg!=null)
	        {
	            mainBg.transform.Find("RulesButton").gameObject.SetActive(false);
	        }
	        
			AdsController_1();
	    }
		else if(transform.name == "WonScreen(Clone)")
		{
			AdsController_1();
		}
		else if(transform.name == "LoseScreen(Clone)")
		{
			AdsController_1();
		}

		DisableBackGroundBtn();
	}//Start

	/// <summary>
	/// Copies the stored coin and star totals into the header labels; Start calls it after each
	/// coin change.
	/// </summary>
	private void checkcoinsandstars()
	{
	    GameObject.Find("CoinsText").GetComponent<GUIText>().text = PlayerPrefs.GetInt("dart_coins_value").ToString();
	    GameObject.Find("StarsText").GetComponent<GUIText>().text = PlayerPrefs.GetInt("dart_stars_value").ToString();
	}

	/// <summary>
	/// First-launch defaults: boards, darts and walls set to 1, sound on, 5000 coins and 0 stars.
	/// It runs in Awake, so Start already reads SoundCondition as "SoundOn" on first launch.
	/// </summary>
	private void createshopfun()
	{
	    PlayerPrefs.SetInt("BoardsActive", 1);
	    PlayerPrefs.SetInt("DartsActive", 1);
	    PlayerPrefs.SetInt("WallsActive", 1);
	    PlayerPrefs.SetString("SoundCondition", "SoundOn");
	    PlayerPrefs.SetInt("dart_coins_value", 5000);
	    PlayerPrefs.SetInt("dart_stars_value", 0);
	}

	/// <summary>
	/// Per-screen steps that wait for the entry animation to finish: the pause button turns
	/// background full-screen ads off, the won screens request an app rating, and the won and lose
	/// screens hide banners.
	/// </summary>
	public override void OnEntryAnimationCompleted()
	{
		print(transform.name);
		if(transform.name == "MainScreen(Clone)")
		{
		}
		if(transform.name == "PauseButton(Clone)")
		{
			// Sets Deactivate, reversing the Activate value that AdsController, AdsController_1
			// and the pause screen write.
			ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
		}
		if(transform.name == "PausedScreenNew(Clone)")
		{
		}
		else if(transform.name == "ScoreCard(Clone)")
		{
		}
		else if(transform.name == "TutorialScreen(Clone)")
		{
		}
		else if(transform.name == "TournamentPlayScreen(Clone)")
		{
		}
		else if(transform.name == "WonScreen(Clone)")
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication,string.Empty,null);
			// The won screen requests a rating and then runs AdsController_1 again, which Start
			// already called for this screen.
			AdsController_1();
		}
		else if(transform.name == "TournamentFinalWonScreen(Clone)")
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication,string.Empty,null);
		}
		else if(transform.name == "LoseScreen(Clone)")
		{
			AdsController_1();
		}


	}//OnEntryAnimationCompleted
	/// <summary>
	/// Turns background full-screen ads on and shows the bottom banner; used by the main screen and
	/// the score card.
	/// </summary>
	void AdsController()
	{
			ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;			
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,string.Empty,null);
	}//AdsController

	/// <summary>
	/// Turns background full-screen ads on like AdsController, but hides the banners instead of
	/// showing one.
	/// </summary>
	void AdsController_1()
	{
			ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;			
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);
	}//AdsController_1

	public override void OnExitAnimationCompleted()
	{		
		Debug.Log("OnExitAnimationCompleted " + ButtonEventName);
	}//OnExitAnimationCompleted

	private void DisableBackGroundBtn()
	{
		if (transform.name == "ScoreCard(Clone)")
		{
		}
	}

	/// <summary>
	/// Used when play begins (PlayButton, TournamentPlayButton, RetryButton): after 0.2 seconds it
	/// reactivates the Controller's Environment hierarchy and destroys the menu background and
	/// Xp_Camera if they exist.
	/// </summary>
	public IEnumerator destroybg()
	{
		yield return new WaitForSeconds(0.2f);
		Camera.main.GetComponent<Controller>().Environment.SetActiveRecursively(true);
		if (GameObject.Find("MainBG(Clone)") != null)
		{
			Destroy(GameObject.Find("MainBG(Clone)"));
		}
		if (GameObject.Find("Xp_Camera") != null)
		{
			Destroy(GameObject.Find("Xp_Camera"));
		}
	}

	/// <summary>
	/// Reloads the current scene after 0.12 seconds. Static fields such as Controller.GameStarted
	/// are not reset by a reload, so every caller clears that flag itself first.
	/// </summary>
	private IEnumerator loadscene()
	{
	    Debug.Log("loadscene");
		yield return new WaitForSeconds(0.12f);
	    Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// The Escape key, checked on release, mirrors the on-screen back and pause buttons for
	/// whichever screen this instance runs.
	/// </summary>
	private void Update()
	{
		
	        if (Input.GetKeyUp(KeyCode.Escape))
	        {
		         if (this.transform.name == "PauseButton(Clone)")
			    {
			        this.PauseEvent();
			    }
			    else if (this.transform.name == "PausedScreenNew(Clone)")
			    {
			        this.ResumeEvent();
			    }
			    else if (this.transform.name == "MainBG(Clone)(Clone)")
		        {
		            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit,string.Empty,null);
		        }
				else if(this.transform.name == "TutorialScreen(Clone)")
				{
					// Same routing as BackButtonFromTutorial: no previous screen goes to
					// MainScreen; PausedScreenNew returns there without re-enabling the background
					// buttons; TournamentPlayScreen also rebuilds the tournament after 0.1
					// seconds; anything else reloads the previous screen.
					string _PrevScreen = _screenManager._PrevScreen;
					switch (_PrevScreen)
					{
					case "":
						this._screenManager.LoadScreen("MainScreen");
						base.StartCoroutine(this.activateBGButtons());
						break;
					case "PausedScreenNew":
						this._screenManager.LoadScreen("PausedScreenNew");
						break;
					case "TournamentPlayScreen":
						this._screenManager.LoadScreen("TournamentPlayScreen");
						base.StartCoroutine(this.createTournament_1());
						base.StartCoroutine(this.activateBGButtons());
						break;
					default:
						this._screenManager.LoadScreen(this._screenManager._PrevScreen);
						base.StartCoroutine(this.activateBGButtons());
						break;
					}
				}

				// This second chain is separate from the one above and handles quitting and the
				// return from result screens.
				if(this.transform.name == "MainScreen(Clone)")
				{
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty, null);
				}
				else if (this.transform.name == "ScoreCard(Clone)")
				{
					// Same steps as the Menu button on non-pause screens: hide the XP camera, show
					// the loading screen, clear GameStarted, load PauseButton, reload after 0.12
					// seconds and request a full-screen ad.
					GameManager._instance.ISActiveXpCamera(false);           
                     Camera.main.GetComponent<Controller>().XPCameraGpActivate(false); 
                     GameManager._instance.IsLodingScreen(true);
	                
	                Debug.Log( "MainMenu ");
	                Controller.GameStarted = false;
	                _screenManager.LoadScreen("PauseButton");
	                StartCoroutine(loadscene());
	                
	                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3",null);
	                print("ScoreCard Back Button");
				}
				else if (this.transform.name == "TournamentFinalWonScreen(Clone)")
				{
					Debug.Log("TournamentFinalWonScreen To Home");
					// The level change takes effect after this frame, so the ad request on the
					// next line still runs.
					Application.LoadLevel(Application.loadedLevel);
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3",null);
				}
				else if (this.transform.name == "LoseScreen(Clone)")
				{
					Debug.Log( "LoseScreen To Home");
					Application.LoadLevel(Application.loadedLevel);
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3",null);
				}

				else if (this.transform.name == "WonScreen(Clone)")
				{
					// The won screen only logs on Escape and stays where it is.
					Debug.Log( "WonScreen To Main");
				}
	        }
	}

	/// <summary>
	/// Pausing is ignored while ai_turn is set; otherwise it loads the pause screen and disables
	/// player controls.
	/// </summary>
	void PauseEvent()
	{
	    if (!Camera.main.GetComponent<Controller>().ai_turn)
	    {
	        _screenManager.LoadScreen("PausedScreenNew");
	        Camera.main.GetComponent<Controller>().disableControlls();
	    }
	}
	/// <summary>
	/// enablecontrolls is a coroutine, so it has to be started with StartCoroutine; calling it
	/// directly would not run its body.
	/// </summary>
	void ResumeEvent()
	{
	    _screenManager.LoadScreen("PauseButton");
	    StartCoroutine(Camera.main.GetComponent<Controller>().enablecontrolls());
	}

	/// <summary>
	/// Handles presses by the item's GameObject name. A press is dropped unless the manager is
	/// Settled and has a screen manager.
	/// </summary>
	public override void OnSelectedEvent(GUIItem item)
	{
		if (this.meState == eGUI_ITEMS_MANAGER_STATE.Settled && this._screenManager != null)
		{
			// Recorded before any branch runs, so the exit log shows this press even if a later
			// step fails.
			this.ButtonEventName = item.name;
			Debug.Log("----- In Derived class event handle : " + item.name);
			if (SoundController.is_sound_enabled == "SoundOn")
			{
				// Pause-related buttons play pause_clip and all others play button_clip, both at
				// the world origin, and only while the static sound flag is on.
				if (item.name != "Restart" && item.name != "Resume" && item.name != "Menu" && item.name != "PauseButton" && item.name != "RulesButton")
				{
					AudioSource.PlayClipAtPoint(this._screenManager.button_clip, new Vector3(0f, 0f, 0f));
				}
				else
				{
					AudioSource.PlayClipAtPoint(this._screenManager.pause_clip, new Vector3(0f, 0f, 0f));
				}
			}
			// Free play starts in GameMode 1: the in-game overlay is loaded, controls are enabled
			// and the menu background is removed after 0.2 seconds.
			if (item.name == "PlayButton")
			{
				this._screenManager.LoadScreen("PauseButton");
				Camera.main.GetComponent<Controller>().GameMode = 1;
				StartCoroutine(Camera.main.GetComponent<Controller>().enablecontrolls());
				base.StartCoroutine(destroybg());
			}
			///tournament coin play
			
			else if (item.name == "CashPlay" || item.name == "CashPlayAtGameOver")
			{
			}
			else if (item.name == "UpgradeButton" || item.name == "StoreButton")
			{
				_screenManager.LoadScreen("StoreScreen");
				
			}
			else if (item.name == "TournamentButton")
			{
				_screenManager.LoadScreen("TournamentScreen");
				
			}


			///pause and back events
			else if (item.name == "PauseButton")
	        {
	            // Same AI-turn guard as PauseEvent.
	            if (!Camera.main.GetComponent<Controller>().ai_turn)
	            {
	             	  _screenManager.LoadScreen("PausedScreenNew");
	                  Camera.main.GetComponent<Controller>().disableControlls();
	               
	            }
	        }
			else if (item.name == "Restart")
			{
				// Resets free play under the in-game overlay and then requests an ad.
				_screenManager.LoadScreen("PauseButton");
				Camera.main.GetComponent<Controller>().restFreePlay();
				// 2 is for interstitial ad, 3 is for full screen ad
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"2",null);
			}
			else if (item.name == "Resume")
			{
				_screenManager.LoadScreen("PauseButton");
				StartCoroutine(Camera.main.GetComponent<Controller>().enablecontrolls());
			}
			else if (item.name == "Menu")
			{
				// Both paths clear GameStarted, load PauseButton and reload the scene. Leaving
				// from the pause screen also shows the splash and requests ad type "2" instead of
				// "3".
				GameManager._instance.ISActiveXpCamera(false);           
				Camera.main.GetComponent<Controller>().XPCameraGpActivate(false); 
				GameManager._instance.IsLodingScreen(true);
                
				if(this.transform.name != "PausedScreenNew(Clone)")
				{
					Debug.Log( "MainMenu ");
	                Controller.GameStarted = false;
	                _screenManager.LoadScreen("PauseButton");
	                StartCoroutine(loadscene());
	                
	                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3",null);
	             
				}
				else
				{	
	                Debug.Log( "MainMenu FromPause ");
					_SplashLoading.SetActive(true);
	                if (Camera.main.GetComponent<Controller>().GameMode == 1)
	                {
	                    Controller.GameStarted = false;
	                    _screenManager.LoadScreen("PauseButton");
	                    StartCoroutine(loadscene());
	                }
	                else
	                {
	                    Controller.GameStarted = false;
	                    _screenManager.LoadScreen("PauseButton");
	                    StartCoroutine(loadscene());
	                }
	                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"2",null);
	            }
			}
			
			///// tournament in_game events starts here ///////
			
			else if (item.name == "TournamentPlayButton")
			{
				// A tournament match starts like free play, but TournamentDelegate.onPlay is
				// called before the background is removed.
				this._screenManager.LoadScreen("PauseButton");
				StartCoroutine(Camera.main.GetComponent<Controller>().enablecontrolls());
				GameObject.Find("TournamentDelegate").GetComponent<TournamentDelegate>().onPlay();
				base.StartCoroutine(destroybg());
				
			}
			///tournament back
			else if (item.name == "TournamentBackButton")
			{
				// Going back tears down the current tournament after the tournament list screen is
				// loaded.
				this._screenManager.LoadScreen("TournamentScreen");
				GameObject.Find("TournamentDelegate").GetComponent<TournamentDelegate>().destroyTournament();
				
			}
			///tournament skip
			else if (item.name == "SkipButton")
			{
				// Skipping simply reloads the scene, with no ad request.
				Application.LoadLevel(Application.loadedLevel);
			}
			else if (item.name == "TournmentLoseButton")
			{
				Debug.Log( item.name);
				Application.LoadLevel(Application.loadedLevel);
				// 2 is for interstitial ad, 3 is for full screen ad
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3",null);
			}
			///next button
			else if (item.name == "NextTournamentButton")
			{
				
				Debug.Log ("NextTournamentButton");
				// The in-game tournament screen is loaded first, then the delegate records the
				// player's progress.
				this._screenManager.LoadScreen("TournamentInGamePlayScreen");
				
				GameObject.Find("TournamentDelegate").GetComponent<TournamentDelegate>().OnPlayerProgressMatch();
			}
			else if (item.name == "TournamentInGamePlayButton")
			{
				// Below 3 matches the next match starts and the background is destroyed at once,
				// without the Environment reactivation that destroybg does; at exactly 3 the final
				// won screen is shown; above 3 nothing happens.
				if(Camera.main.GetComponent<Controller>().tournamentcount < 3)
				{
					this._screenManager.LoadScreen("PauseButton");
					Camera.main.GetComponent<Controller>().resetTournamnet();
					GameObject.Find("TournamentDelegate").GetComponent<TournamentDelegate>().onPlay();
					Destroy(GameObject.Find("MainBG(Clone)"));
				} 
				else if(Camera.main.GetComponent<Controller>().tournamentcount == 3)
				{
					this._screenManager.LoadScreen("TournamentFinalWonScreen");
					GameObject.Find("TournamentDelegate").GetComponent<TournamentDelegate>().onPlay();
				}
			}
			
			///// tournament in_game events ends here ///////
			
			
			/// Rules Events Start Here
			else if (item.name == "RulesButton")
			{
				Debug.Log("Rules Button");
				// Before the tutorial opens, an open store sub-screen is closed and an existing
				// tournament handler is torn down.
				if(GameObject.Find("StoreScreen(Clone)")!=null)
				{
					GameObject.Find("StoreScreen(Clone)").GetComponent<StoreScreenItemManager>().subScreenManager.closeScreenManager();
				}
				if(GameObject.Find("TournamentHandler2(Clone)")!=null)
				{
					GameObject.Find("TournamentDelegate").GetComponent<TournamentDelegate>().destroyTournament();
				}
				this._screenManager.LoadScreen("TutorialScreen");
				
				// Outside a game, children 8 and 9 of the menu background are hidden;
				// activateBGButtons turns the same indices back on after the tutorial.
				if(!Controller.GameStarted)
				{
					(GameObject.Find("MainBG(Clone)").transform.GetChild(8)).gameObject.active=false;
					(GameObject.Find("MainBG(Clone)").transform.GetChild(9)).gameObject.active=false;
				}
			}
			else if (item.name == "BackButtonFromTutorial")
			{
				// Routes by the screen manager's previous screen name; the Escape handler in
				// Update repeats this switch.
				string _PrevScreen = _screenManager._PrevScreen;
				switch (_PrevScreen)
				{
				case "":
					_screenManager.LoadScreen("MainScreen");
					StartCoroutine(activateBGButtons());
					break;
				case "PausedScreenNew":
					_screenManager.LoadScreen("PausedScreenNew");
					break;
				case "TournamentPlayScreen":
					_screenManager.LoadScreen("TournamentPlayScreen");
					StartCoroutine(createTournament_1());
					StartCoroutine(activateBGButtons());
					break;
				default:
					_screenManager.LoadScreen(_screenManager._PrevScreen);
					StartCoroutine(activateBGButtons());
					break;
				}
			}
			else if (item.name == "SoundOff")
	        {
	            // Writes all three sound settings so Start and later screens agree. The menu music
	            // source on MainBG is stopped before a game starts, and the z_25 source during
	            // one.
	            PlayerPrefs.SetString("SoundCondition", "SoundOff");
	            AudioListener.volume = 0f;
	            SoundController.is_sound_enabled = "SoundOff";
	            if (!Controller.GameStarted)
	            {
	                GameObject.Find("MainBG(Clone)").GetComponent<AudioSource>().GetComponent<AudioSource>().Stop();	                
	            }
	            else
	            {
	                GameObject.Find("z_25").GetComponent<AudioSource>().GetComponent<AudioSource>().Stop();
	            }
	        }
	        else if (item.name == "SoundOn")
	        {
	            // Mirror of SoundOff: restores the preference, the volume and the flag, and plays
	            // whichever music source is current.
	            PlayerPrefs.SetString("SoundCondition", "SoundOn");
	            AudioListener.volume = 1f;
	            SoundController.is_sound_enabled = "SoundOn";
	            if (!Controller.GameStarted)
	            {
	                GameObject.Find("MainBG(Clone)").GetComponent<AudioSource>().GetComponent<AudioSource>().Play();
	            }
	            else
	            {
					GameObject.Find("z_25").GetComponent<AudioSource>().GetComponent<AudioSource>().Play();
	            }
	            
	        }
			else if(item.name == "RetryButton")
			{
				// Retry removes the menu background, resets free play and requests a type "3" ad.
				_screenManager.LoadScreen("PauseButton");
				StartCoroutine(destroybg());
				Camera.main.GetComponent<Controller>().restFreePlay();
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3",null);
			}			
			            
            else if(item.name == "RemoveAdsButton")
			{
				// Request id "1" is the id InAppPurchase checks to store dart_adds and hide the
				// button.
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable,"1",InAppPurchase);
			}
			
		}
	}
	/// <summary>
	/// After 0.1 seconds, re-enables children 8 and 9 of the menu background if it still exists,
	/// undoing what RulesButton hides.
	/// </summary>
	private IEnumerator activateBGButtons()
	{
		yield return new WaitForSeconds(0.1f);
		if(GameObject.Find("MainBG(Clone)")!=null)
		{
			GameObject.Find("MainBG(Clone)").transform.GetChild(8).gameObject.SetActive(true);
			GameObject.Find("MainBG(Clone)").transform.GetChild(9).gameObject.SetActive(true);
		}
	}
	
   /// <summary>
   /// Only the exact string "ok" acts, running the same reset as Menu: clear GameStarted, load
   /// PauseButton and reload the scene; any other value is ignored.
   /// </summary>
   public void ReceiveMsgFromXcode(string index)
    {
        if (index == "ok")
        {
            Controller.GameStarted = false;	
	        _screenManager.LoadScreen("PauseButton");
	        StartCoroutine(loadscene());
        }
    }
	
	/// <summary>
	/// After a 0.1-second wait, asks TournamentDelegate to create the tournament; used when the
	/// tutorial returns to the tournament play screen.
	/// </summary>
	private IEnumerator createTournament_1()
	{
		Debug.Log("tournment");
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("TournamentDelegate").GetComponent<TournamentDelegate>().CreateTournament();
	}
	
	 /// <summary>
	 /// Purchase callback: only InAppNonConsumable results with a status of exactly "true" act. Id
	 /// "1" stores dart_adds = 1, which Awake reads on later launches, and hides the button; "2"
	 /// only logs, and "3" or unknown ids do nothing. Other request types log an invalid-data
	 /// message.
	 /// </summary>
	 void InAppPurchase(eEXTERNAL_REQ_TYPE reqType,string requestedId,string receivedStatus)
		{
			Debug.Log("InAppPurchase().....Data Received..." + receivedStatus);
			switch(reqType)
			{
			case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
				{
					if(receivedStatus == "true")
					{
						switch(requestedId)
						{
						case "1":
							PlayerPrefs.SetInt("dart_adds", 1);
							_RemoveAdsButton.gameObject.SetActive(false);
							Debug.Log("InAppNonConsumable: Request 1 completed");
							break;					
						case "2":													
							Debug.Log("InAppNonConsumable: Request 1 completed");
							break;
						case "3":
							break;
						}
					}
					else
					{
											
					}
				}break;
			default:
				{
					Debug.Log("InAppPurchase()....Invalid received Data");
				}break;
			}
		}
	
}

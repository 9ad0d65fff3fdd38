/*
 * Runs the shop and upgrade sub-screens: one component is placed on the boards, darts, walls and
 * upgrade sub-screens, and Start picks its setup from the instantiated object's name. All progress
 * lives in PlayerPrefs: coin and star balances, target size and speed levels from 0 to 5, a bought
 * flag for each item slot, and which of four slots is active in each category. OnSelectedEvent
 * spends coins or stars, writes the new values, then calls the matching refresh method, which
 * rebuilds buttons, star images and balance texts from PlayerPrefs. When funds are short, a
 * message goes into the shared popup text and the popup screen is loaded, except in Custom builds.
 */
using UnityEngine;

public class UpgradeScreenItemManager: GUIItemsManager
{
	#region private members

	// to be used in  the popup  screen for   showing messages
	private ScreenManager	_PopupScreenManager;
	/// <summary>
	/// Its _PopupText is filled in right before LoadPopUp, so the popup shows whichever message was
	/// set last.
	/// </summary>
	private PopUpText		mPopUpText;

	/// <summary>
	/// Taken from GameManager at the end of Start; OnSelectedEvent ignores every selection while
	/// that manager is disabled.
	/// </summary>
	private ScreenManager	_MainScreenManager;
	#endregion

	/// <summary>
	/// Applied to one star image per upgrade level reached; images above the current level are
	/// never touched here.
	/// </summary>
	public Texture starTexture;

	#region monobehaviour methods

	/// <summary>
	/// Runs before Start; it switches the external background full-screen ads on and sends a
	/// request to hide banner ads, with an empty payload and no callback.
	/// </summary>
	private void Awake()
	{
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;	
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);

	}
	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start ()
	{
		// Init is called before any button below is marked as a tab or toggled.
		Init();
		 // Hides the rules button on the main background while this screen is shown; this step is
		 // skipped when no background is in the scene.
		 GameObject t_GameObject=  GameObject.Find("MainBG(Clone)");
		if(t_GameObject != null)
		{
			t_GameObject.transform.Find("RulesButton").gameObject.SetActive(false);
		}
		// Both components are read from the same PopUpScreenManager object, and the results are
		// used without a null check, so that object must exist when Start runs.
		_PopupScreenManager = GameObject.Find("PopUpScreenManager").GetComponent<ScreenManager>();
		mPopUpText  = GameObject.Find("PopUpScreenManager").GetComponent<PopUpText>();	


		// The sub-screen is chosen by the "(Clone)" name Unity gives instantiated prefabs, so
		// renaming a prefab makes it skip all of this setup. In the shop branches the refresh
		// methods treat indices 0–3 as the four buy buttons and 4–7 as the four activate buttons.
		if(transform.name == "Boards_subScreen(Clone)")
		{
			// set button as tab button
			setAsTabButton("BoardsBuy1");
			setAsTabButton("BoardsBuy2");
			setAsTabButton("BoardsBuy3");
			setAsTabButton("BoardsBuy4");
			
			setAsTabButton("BoardsActive1");
			setAsTabButton("BoardsActive2");
			setAsTabButton("BoardsActive3");
			setAsTabButton("BoardsActive4");
			
			// All four activate buttons start hidden; checkBoardBuyButtonStates ends in
			// checkBoardActivateButtonStates, which shows again only the ones whose buy flags
			// qualify.
			setButtonActive(4, false);
			setButtonActive(5, false);
			setButtonActive(6, false);
			setButtonActive(7, false);	
			
			
			checkBoardBuyButtonStates();
		}
		else if(transform.name == "Darts_subScreen(Clone)")
		{
			// set button as tab button
			setAsTabButton("DartsBuy1");
			setAsTabButton("DartsBuy2");
			setAsTabButton("DartsBuy3");
			setAsTabButton("DartsBuy4");	

			setAsTabButton("DartsActive1");
			setAsTabButton("DartsActive2");
			setAsTabButton("DartsActive3");
			setAsTabButton("DartsActive4");
			
			// Same start state as the boards branch: activate buttons hidden until the dart flags
			// are read.
			setButtonActive(4, false);
			setButtonActive(5, false);
			setButtonActive(6, false);
			setButtonActive(7, false);	
			
			
 			checkDartBuyButtonStates();
		}
		else if(transform.name == "Walls_subScreen(Clone)")
		{
			// set button as tab button
			setAsTabButton("WallsBuy1");
			setAsTabButton("WallsBuy2");
			setAsTabButton("WallsBuy3");
			setAsTabButton("WallsBuy4");	

			setAsTabButton("WallsActive1");
			setAsTabButton("WallsActive2");
			setAsTabButton("WallsActive3");
			setAsTabButton("WallsActive4");
			
			// Same start state for walls: activate buttons hidden until the wall flags are read.
			setButtonActive(4, false);
			setButtonActive(5, false);
			setButtonActive(6, false);
			setButtonActive(7, false);	

				 checkWallBuyButtonStates();
		}
		else if(transform.name == "Upgrade_subScreen(Clone)")
		{
			
			// The upgrade sub-screen has no tab or buy buttons; it only paints the stored size and
			// speed levels.
			check_target_size();
			check_target_speed();
			
		}


		_MainScreenManager = GameManager._instance._MainScreenaManager;
		
	}
	
	/// <summary>
	/// Paints the target size level read from PlayerPrefs, which is 0 if the key was never set.
	/// Level n fills stars 1 through n and shows the star cost of the next upgrade, matching the
	/// table in OnSelectedEvent. For example, level 3 fills three stars and shows 50, the price of
	/// going from 3 to 4. Level 5 blanks the text, and level 0 or any value outside 1–5 changes
	/// nothing.
	/// </summary>
	void check_target_size()
	{
		int target_size = PlayerPrefs.GetInt("dart_target_size");
		
		if(target_size == 5)
		{
			GameObject.Find("TargetStartsneededText").GetComponent<GUIText>().text = " ";
			GameObject.Find("TargetStarImage1").GetComponent<GUITexture>().texture = starTexture;
			GameObject.Find("TargetStarImage2").GetComponent<GUITexture>().texture = starTexture;
			GameObject.Find("TargetStarImage3").GetComponent<GUITexture>().texture = starTexture;
			GameObject.Find("TargetStarImage4").GetComponent<GUITexture>().texture = starTexture;
			GameObject.Find("TargetStarImage5").GetComponent<GUITexture>().texture = starTexture;
		}
		else if(target_size==4)
		{
			GameObject.Find("TargetStartsneededText").GetComponent<GUIText>().text = "75 Stars Required";
			GameObject.Find("TargetStarImage1").GetComponent<GUITexture>().texture = starTexture;
			GameObject.Find("TargetStarImage2").GetComponent<GUITexture>().texture = starTexture;
			GameObject.Find("TargetStarImage3").GetComponent<GUITexture>().texture = starTexture;
			GameObject.Find("TargetStarImage4").GetComponent<GUITexture>().texture = starTexture;
		}
		else if(target_size==3)
		{
			GameObject.Find("TargetStartsneededText").GetComponent<GUIText>().text = "50 Stars Required";
			GameObject.Find("TargetStarImage1").GetComponent<GUITexture>().texture = starTexture;
			GameObject.Find("TargetStarImage2").GetComponent<GUITexture>().texture = starTexture;
			GameObject.Find("TargetStarImage3").GetComponent<GUITexture>().texture = starTexture;
		}
		else if(target_size == 2)
		{
			GameObject.Find("TargetStartsneededText").GetComponent<GUIText>().text = "25 Stars Required";
			GameObject.Find("TargetStarImage1").GetComponent<GUITexture>().texture = starTexture;
			GameObject.Find("TargetStarImage2").GetComponent<GUITexture>().texture = starTexture;
		}
		else if(target_size == 1)
		{
			GameObject.Find("TargetStartsneededText").GetComponent<GUIText>().text = "15 Stars Required";
			GameObject.Find("TargetStarImage1").GetComponent<GUITexture>().texture = starTexture;
		}
		
	}
	
	/// <summary>
	/// Same layout as check_target_size but for the speed upgrade, with its own costs. Level 1
	/// shows 20, 2 shows 40, 3 shows 80 and 4 shows 150, each being the price of the next step.
	/// </summary>
	void check_target_speed()
	{
		int target_speed = PlayerPrefs.GetInt("dart_target_speed");
		
		if(target_speed == 5)
		{
			GameObject.Find("StabilityStartsneededText").GetComponent<GUIText>().text = " ";
			GameObject.Find("StabilityStarImage1").GetComponent<GUITexture>().texture = starTexture;
			GameObject.Find("StabilityStarImage2").GetComponent<GUITexture>().texture = starTexture;
			GameObject.Find("StabilityStarImage3").GetComponent<GUITexture>().texture = starTexture;
			GameObject.Find("StabilityStarImage4").GetComponent<GUITexture>().texture = starTexture;
			GameObject.Find("StabilityStarImage5").GetComponent<GUITexture>().texture = starTexture;
		}
		else if(target_speed == 4)
		{
			GameObject.Find("StabilityStartsneededText").GetComponent<GUIText>().text = "150 Stars Required";
			GameObject.Find("StabilityStarImage1").GetComponent<GUITexture>().texture = starTexture;
			GameObject.Find("StabilityStarImage2").GetComponent<GUITexture>().texture = starTexture;
			GameObject.Find("StabilityStarImage3").GetComponent<GUITexture>().texture = starTexture;
			GameObject.Find("StabilityStarImage4").GetComponent<GUITexture>().texture = starTexture;
		}
		else if(target_speed == 3)
		{
			GameObject.Find("StabilityStartsneededText").GetComponent<GUIText>().text = "80 Stars Required";
			GameObject.Find("StabilityStarImage1").GetComponent<GUITexture>().texture = starTexture;
			GameObject.Find("StabilityStarImage2").GetComponent<GUITexture>().texture = starTexture;
			GameObject.Find("StabilityStarImage3").GetComponent<GUITexture>().texture = starTexture;
		}
		else if(target_speed == 2)
		{
			GameObject.Find("StabilityStartsneededText").GetComponent<GUIText>().text = "40 Stars Required";
			GameObject.Find("StabilityStarImage1").GetComponent<GUITexture>().texture = starTexture;
			GameObject.Find("StabilityStarImage2").GetComponent<GUITexture>().texture = starTexture;
		}
		else if(target_speed == 1)
		{
			GameObject.Find("StabilityStartsneededText").GetComponent<GUIText>().text = "20 Stars Required";
			GameObject.Find("StabilityStarImage1").GetComponent<GUITexture>().texture = starTexture;
		}
		
	}
	
	/// <summary>
	/// Hides buy buttons 0–3 based on the four BoardsBuy flags, then always refreshes the activate
	/// buttons. Slot 1 is tested against 0, while slots 2–4 are hidden once their flag is 1. It
	/// only ever hides, so a buy button hidden here stays hidden until the screen is built again.
	/// </summary>
	void checkBoardBuyButtonStates()
	{
		if(PlayerPrefs.GetInt("BoardsBuy1") == 0)
		{
			setButtonActive(0, false);
		}
		 if(PlayerPrefs.GetInt("BoardsBuy2") == 1)
		{
			setButtonActive(1, false);
		}
		 if(PlayerPrefs.GetInt("BoardsBuy3") == 1)
		{
			setButtonActive(2, false);
		}
		 if(PlayerPrefs.GetInt("BoardsBuy4") == 1)
		{
			setButtonActive(3, false);
		}

		checkBoardActivateButtonStates();
	
	}
	
    /// <summary>
    /// Darts counterpart of checkBoardBuyButtonStates, reading the DartsBuy flags and ending with
    /// checkDartActivateButtonStates.
    /// </summary>
    void checkDartBuyButtonStates()
	{
		if(PlayerPrefs.GetInt("DartsBuy1") == 0)
		{
			setButtonActive(0, false);
		}
		if(PlayerPrefs.GetInt("DartsBuy2") == 1)
		{
			setButtonActive(1, false);
		}
		if(PlayerPrefs.GetInt("DartsBuy3") == 1)
		{
			setButtonActive(2, false);
		}
		if(PlayerPrefs.GetInt("DartsBuy4") == 1)
		{
			setButtonActive(3, false);
		}

		checkDartActivateButtonStates();
		
	}
	
	/// <summary>
	/// Walls counterpart of checkBoardBuyButtonStates, reading the WallsBuy flags and ending with
	/// checkWallActivateButtonStates.
	/// </summary>
	void checkWallBuyButtonStates()
	{
		if(PlayerPrefs.GetInt("WallsBuy1") == 0)
		{
			setButtonActive(0, false);
		}
		
		if(PlayerPrefs.GetInt("WallsBuy2") == 1)
		{
			setButtonActive(1, false);
		}
		if(PlayerPrefs.GetInt("WallsBuy3") == 1)
		{
			setButtonActive(2, false);
		}
		if(PlayerPrefs.GetInt("WallsBuy4") == 1)
		{
			setButtonActive(3, false);
		}
		
		checkWallActivateButtonStates();

	}
	
	/// <summary>
	/// Shows the activate buttons 4–7 whose slots qualify (slot 1 when its flag is 0, slots 2–4
	/// when their flag is nonzero), then hides the one for the slot stored in BoardsActive. Because
	/// qualifying buttons are shown again first, changing the active slot from 2 to 3 brings back
	/// button 5 and hides button 6. A BoardsActive value of 0, or any value outside 1–4, hides
	/// none.
	/// </summary>
	void checkBoardActivateButtonStates()
	{
		if(PlayerPrefs.GetInt("BoardsBuy1") == 0)
		{
			setButtonActive(4, true);
		}
		
		if(PlayerPrefs.GetInt("BoardsBuy2") != 0)
		{
			setButtonActive(5, true);
		}
		if(PlayerPrefs.GetInt("BoardsBuy3") != 0)
		{
			
			setButtonActive(6, true);
		}
		if(PlayerPrefs.GetInt("BoardsBuy4") != 0)
		{
			setButtonActive(7, true);
		}

		switch(PlayerPrefs.GetInt("BoardsActive"))
		{
			case 1:
				setButtonActive(4, false);
				break;
			case 2:
				setButtonActive(5, false);
				break;
			case 3:
				setButtonActive(6, false);
				break;
			case 4:
				setButtonActive(7, false);
				break;

		}
		
	}
	
	/// <summary>
	/// Darts counterpart of checkBoardActivateButtonStates, using the DartsBuy flags and the
	/// DartsActive slot.
	/// </summary>
	void checkDartActivateButtonStates()
	{
		if(PlayerPrefs.GetInt("DartsBuy1") == 0)
		{
			setButtonActive(4, true);
		}
			
		if(PlayerPrefs.GetInt("DartsBuy2") != 0)
		{
			setButtonActive(5, true);
		}
		if(PlayerPrefs.GetInt("DartsBuy3") != 0)
		{
			setButtonActive(6, true);
		}
		if(PlayerPrefs.GetInt("DartsBuy4") != 0)
		{
			setButtonActive(7, true);
		}
		
		switch(PlayerPrefs.GetInt("DartsActive"))
		{
			case 1:
				setButtonActive(4, false);
				break;
			case 2:
				setButtonActive(5, false);
				break;
			case 3:
				setButtonActive(6, false);
				break;
			case 4:
				setButtonActive(7, false);
				break;
				
		}
		
	}
	
	/// <summary>
	/// Walls counterpart of checkBoardActivateButtonStates, using the WallsBuy flags and the
	/// WallsActive slot.
	/// </summary>
	void checkWallActivateButtonStates()
	{
		if(PlayerPrefs.GetInt("WallsBuy1") == 0)
		{
			setButtonActive(4, true);
		}
		 
		if(PlayerPrefs.GetInt("WallsBuy2") != 0)
		{
			setButtonActive(5, true);
		}
		if(PlayerPrefs.GetInt("WallsBuy3") != 0)
		{
			
			setButtonActive(6, true);
		}
		if(PlayerPrefs.GetInt("WallsBuy4") != 0)
		{
			setButtonActive(7, true);
		}
		
		switch(PlayerPrefs.GetInt("WallsActive"))
		{
			case 1:
				setButtonActive(4, false);
				break;
			case 2:
				setButtonActive(5, false);
				break;
			case 3:
				setButtonActive(6, false);
				break;
			case 4:
				setButtonActive(7, false);
				break;
				
		}
		
	}
		
		/// <summary>
		/// Copies both balances into the on-screen texts; each purchase or upgrade calls it after
		/// deducting, so the display shows the new balance.
		/// </summary>
		void checkcoinsandstars()
		{
			GameObject.Find("CoinsText").GetComponent<GUIText>().text = PlayerPrefs.GetInt("dart_coins_value").ToString();
			GameObject.Find("StarsText").GetComponent<GUIText>().text = PlayerPrefs.GetInt("dart_stars_value").ToString();
		}

	#region implemented abstract members of GUIItemsManager
	
	/// <summary>
	/// Selections are handled only once the manager state is Settled and both this screen's manager
	/// and the main screen manager exist and are enabled; in any other state the tap does nothing
	/// at all, not even a sound.
	/// </summary>
	public override void OnSelectedEvent (GUIItem item)
	{
		if((meState == eGUI_ITEMS_MANAGER_STATE.Settled) && (_screenManager != null) && _screenManager.enabled && _MainScreenManager.enabled)
		{
			Debug.Log("----- In Derived class event handle : " + item.name);
			if(SoundController.is_sound_enabled == "SoundOn")
				{
					
					// Restart, Resume, Menu and PauseButton get the pause sound and every other
					// item gets the button sound; nothing plays unless the sound setting is
					// SoundOn.
					if((item.name != "Restart") && (item.name != "Resume") && (item.name != "Menu") && (item.name != "PauseButton"))
					{
						AudioSource.PlayClipAtPoint(_screenManager.button_clip, new Vector3(0, 0, 0));
					}	
					else
					{
						AudioSource.PlayClipAtPoint(_screenManager.pause_clip, new Vector3(0, 0, 0));	
					}
				}
			
			
			// The two upgrade buttons form one chain, and the buy and activate buttons below form
			// a separate if chain, so every item name is tested against both.
			if (item.name == "TargetUpgradeButton") {
			
				// Level 5 is the cap; pressing the button at level 5 does nothing, and no popup is
				// shown.
				if (PlayerPrefs.GetInt ("dart_target_size") < 5) {
			
					int required_stars = 0;
			
					// Picks the cost of going from the current level to the next one; for example,
					// going from 2 to 3 costs 25 stars.
					switch (PlayerPrefs.GetInt ("dart_target_size")) {
						case 0:
							required_stars = 5;
							break;
						case 1:
							required_stars = 15;
							break;
						case 2:
							required_stars = 25;
							break;
						case 3:
							required_stars = 50;
							break;
						case 4:
							required_stars = 75;
							break;
					}
			
					// Example: at level 2 with 30 stars, the level becomes 3 and 5 stars remain;
					// check_target_size then fills three stars and shows 50 Stars Required.
					if (PlayerPrefs.GetInt ("dart_stars_value") >= required_stars) {
						PlayerPrefs.SetInt ("dart_target_size", PlayerPrefs.GetInt ("dart_target_size") + 1);
						check_target_size ();
			
						PlayerPrefs.SetInt ("dart_stars_value", PlayerPrefs.GetInt ("dart_stars_value") - required_stars);
						checkcoinsandstars ();
					} else if(ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.Custom) {
						
						// This branch runs only in non-Custom builds; Custom builds leave a
						// short-of-stars press without any message.
						mPopUpText._PopupText.text = "Stars Required";
						LoadPopUp();
					}

			}
				} else if (item.name == "StabilityUpgradeButton") {
			
				// Same flow as the size upgrade, using the speed cost table 5, 20, 40, 80 and 150
				// for levels 0 through 4.
				if (PlayerPrefs.GetInt ("dart_target_speed") < 5) {
			
					int required_stars = 0;
			
					switch (PlayerPrefs.GetInt ("dart_target_speed")) {
						case 0:
							required_stars = 5;
							break;
						case 1:
							required_stars = 20;
							break;
						case 2:
							required_stars = 40;
							break;
						case 3:
							required_stars = 80;
							break;
						case 4:
							required_stars = 150;
							break;
					}
			
					if (PlayerPrefs.GetInt ("dart_stars_value") >= required_stars) {
						PlayerPrefs.SetInt ("dart_target_speed", PlayerPrefs.GetInt ("dart_target_speed") + 1);
						check_target_speed ();
			
						PlayerPrefs.SetInt ("dart_stars_value", PlayerPrefs.GetInt ("dart_stars_value") - required_stars);
						checkcoinsandstars ();
					} else if(ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.Custom) {
						
						mPopUpText._PopupText.text = "Stars Required";
						LoadPopUp();
					}

			}
				}
			
			
			// Each buy button checks a fixed coin price (2000, 3000, 4000 and 7000 for slots 1–4),
			// marks the slot bought, refreshes the buttons, then deducts the price and refreshes
			// the balances. With too few coins nothing is written.
			if (item.name == "BoardsBuy1") {
				if (PlayerPrefs.GetInt ("dart_coins_value") >= 2000) {
					PlayerPrefs.SetInt ("BoardsBuy1", 1);
				checkBoardBuyButtonStates ();
					// Example: buying slot 1 with 2500 coins leaves 500 on screen after
					// checkcoinsandstars.
					PlayerPrefs.SetInt ("dart_coins_value", PlayerPrefs.GetInt ("dart_coins_value") - 2000);
					checkcoinsandstars ();
				} 
				else if(ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.Custom) {
					mPopUpText._PopupText.text = "2000 Coins Required";
					LoadPopUp();
				}
			} else if (item.name == "BoardsBuy2") {
				if (PlayerPrefs.GetInt ("dart_coins_value") >= 3000) {
					PlayerPrefs.SetInt ("BoardsBuy2", 1);
				checkBoardBuyButtonStates ();
					PlayerPrefs.SetInt ("dart_coins_value", PlayerPrefs.GetInt ("dart_coins_value") - 3000);
					checkcoinsandstars ();
				} 
				else if(ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.Custom) {
					mPopUpText._PopupText.text = "3000 Coins Required";
					LoadPopUp();
				}
			} else if (item.name == "BoardsBuy3") {
				if (PlayerPrefs.GetInt ("dart_coins_value") >= 4000) {
					PlayerPrefs.SetInt ("BoardsBuy3", 1);
				checkBoardBuyButtonStates ();
					PlayerPrefs.SetInt ("dart_coins_value", PlayerPrefs.GetInt ("dart_coins_value") - 4000);
					checkcoinsandstars ();
				}
				else if(ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.Custom) {
					mPopUpText._PopupText.text = "4000 Coins Required";
					LoadPopUp();
				}
			} else if (item.name == "BoardsBuy4") {
				if (PlayerPrefs.GetInt ("dart_coins_value") >= 7000) {
					PlayerPrefs.SetInt ("BoardsBuy4", 1);
				checkBoardBuyButtonStates ();
					PlayerPrefs.SetInt ("dart_coins_value", PlayerPrefs.GetInt ("dart_coins_value") - 7000);
					checkcoinsandstars ();
				} 
				else if(ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.Custom) {
					mPopUpText._PopupText.text = "7000 Coins Required";
					LoadPopUp();
				}
			}

			else if(item.name == "BoardsActive1")
			{
				// Activate buttons cost nothing; they only store the chosen slot number, and the
				// refresh hides that slot's button while showing the other qualifying ones again.
				PlayerPrefs.SetInt("BoardsActive", 1);
				checkBoardActivateButtonStates();
			}
			else if(item.name == "BoardsActive2")
			{
				PlayerPrefs.SetInt("BoardsActive", 2);
				checkBoardActivateButtonStates();
			}
			else if(item.name == "BoardsActive3")
			{
				PlayerPrefs.SetInt("BoardsActive", 3);
				checkBoardActivateButtonStates();
				
			}
			else if(item.name == "BoardsActive4")
			{
				PlayerPrefs.SetInt("BoardsActive", 4);
				checkBoardActivateButtonStates();
				
			}
			
			else if(item.name == "DartsBuy1")
			{
				// Dart purchases use the same prices and the same write, refresh, deduct order as
				// board purchases.
				if(PlayerPrefs.GetInt("dart_coins_value") >= 2000)
				{
					PlayerPrefs.SetInt("DartsBuy1", 1);
				checkDartBuyButtonStates ();
					PlayerPrefs.SetInt ("dart_coins_value", PlayerPrefs.GetInt ("dart_coins_value") - 2000);
					checkcoinsandstars ();
				} 
				else if(ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.Custom) {
					mPopUpText._PopupText.text = "2000 Coins Required";
					LoadPopUp();
				}
			}
			else if(item.name == "DartsBuy2")
			{
				if(PlayerPrefs.GetInt("dart_coins_value") >= 3000)
				{
					PlayerPrefs.SetInt("DartsBuy2", 1);
				checkDartBuyButtonStates ();
					PlayerPrefs.SetInt ("dart_coins_value", PlayerPrefs.GetInt ("dart_coins_value") - 3000);
					checkcoinsandstars ();
				} 
				else if(ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.Custom) {
					mPopUpText._PopupText.text = "3000 Coins Required";
					LoadPopUp();
				}
			}
			else if(item.name == "DartsBuy3")
			{
				if(PlayerPrefs.GetInt("dart_coins_value") >= 4000)
				{
					PlayerPrefs.SetInt("DartsBuy3", 1);
				checkDartBuyButtonStates ();
					PlayerPrefs.SetInt ("dart_coins_value", PlayerPrefs.GetInt ("dart_coins_value") - 4000);
					checkcoinsandstars ();
				} 
				else if(ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.Custom) {
					mPopUpText._PopupText.text = "4000 Coins Required";
					LoadPopUp();
				}
			}
			else if(item.name == "DartsBuy4")
			{
				if(PlayerPrefs.GetInt("dart_coins_value") >= 7000)
				{
					PlayerPrefs.SetInt("DartsBuy4", 1);
				checkDartBuyButtonStates ();
					PlayerPrefs.SetInt ("dart_coins_value", PlayerPrefs.GetInt ("dart_coins_value") - 7000);
					checkcoinsandstars ();
				} 
				else if(ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.Custom) {
					mPopUpText._PopupText.text = "7000 Coins Required";
					LoadPopUp();
				}
			}
			
			else if(item.name == "DartsActive1")
			{
				// Stores the chosen dart slot; the refresh then hides its activate button.
				PlayerPrefs.SetInt("DartsActive", 1);
				checkDartActivateButtonStates();
			}
			else if(item.name == "DartsActive2")
			{
				PlayerPrefs.SetInt("DartsActive", 2);
				checkDartActivateButtonStates();
			}
			else if(item.name == "DartsActive3")
			{
				PlayerPrefs.SetInt("DartsActive", 3);
				checkDartActivateButtonStates();
				
			}	
			else if(item.name == "DartsActive4")
			{
				PlayerPrefs.SetInt("DartsActive", 4);
				checkDartActivateButtonStates();
				
			}
			
			
			
			
			else if (item.name == "WallsBuy1") {
				PlayerPrefs.SetInt ("WallsBuy1", 1);
			checkWallBuyButtonStates ();
			} else if (item.name == "WallsBuy2") {
				// Wall slots 2–4 use the board prices of 3000, 4000 and 7000 coins.
				if (PlayerPrefs.GetInt ("dart_coins_value") >= 3000) {
					PlayerPrefs.SetInt ("WallsBuy2", 1);
				checkWallBuyButtonStates ();
					PlayerPrefs.SetInt ("dart_coins_value", PlayerPrefs.GetInt ("dart_coins_value") - 3000);
					checkcoinsandstars ();
				} 
				else if(ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.Custom) {
					mPopUpText._PopupText.text = "3000 Coins Required";
					LoadPopUp();
				}
			} else if (item.name == "WallsBuy3") {
				if (PlayerPrefs.GetInt ("dart_coins_value") >= 4000) {
					PlayerPrefs.SetInt ("WallsBuy3", 1);
				checkWallBuyButtonStates ();
					PlayerPrefs.SetInt ("dart_coins_value", PlayerPrefs.GetInt ("dart_coins_value") - 4000);
					checkcoinsandstars ();
				}
				else if(ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.Custom) {
					mPopUpText._PopupText.text = "4000 Coins Required";
					LoadPopUp();
				}
			} else if (item.name == "WallsBuy4") {
				if (PlayerPrefs.GetInt ("dart_coins_value") >= 7000) {
					PlayerPrefs.SetInt ("WallsBuy4", 1);
				checkWallBuyButtonStates ();
					PlayerPrefs.SetInt ("dart_coins_value", PlayerPrefs.GetInt ("dart_coins_value") - 7000);
					checkcoinsandstars ();
				} 
				else if(ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.Custom) {
					mPopUpText._PopupText.text = "7000 Coins Required";
					LoadPopUp();
				}
			}
			
			else if(item.name == "WallsActive1")
			{
				// Stores the chosen wall slot; the refresh then hides its activate button.
				PlayerPrefs.SetInt("WallsActive", 1);
				checkWallActivateButtonStates();
			}
			else if(item.name == "WallsActive2")
			{
				PlayerPrefs.SetInt("WallsActive", 2);
				checkWallActivateButtonStates();
			}
			else if(item.name == "WallsActive3")
			{
				PlayerPrefs.SetInt("WallsActive", 3);
				checkWallActivateButtonStates();
				
			}
			else if(item.name == "WallsActive4")
			{
				PlayerPrefs.SetInt("WallsActive", 4);
				checkWallActivateButtonStates();
				
			}
			
			
			
		}
	}
	
	// LoadPopUp
	void LoadPopUp()
	{
		// Opens the screen named PopUp on the popup manager; callers write the message into
		// _PopupText before calling this.
		_PopupScreenManager.LoadScreen("PopUp");

	}
	#endregion
	#endregion
}

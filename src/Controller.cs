/*
 * Runs a 501 countdown darts match, either the user against a computer opponent or a single-player
 * mode, and holds the totals, the turn flags and the dart poses that are restored between turns.
 * Start applies the saved shop choices, records the pose of the user's first dart, and sets both
 * totals to 501. changeToUser and changeToAi then switch which dart controller is enabled and put
 * the throwing dart back in that recorded pose. TotalScoresCalc subtracts the active side's score
 * and then calls win or bust. win stops both sides and loads a result screen after a short
 * coroutine delay, while bust rolls the total back to the value saved when the turn began.
 */
using UnityEngine;
using System.Collections;

/*
 * This class is for defining the basic rules of the Dart Game. 
 * It defines the area below set the score.
 * Basic rules of when to swtich turns.
*/
public class Controller : MonoBehaviour {

	/// <summary>
	/// Set in Awake to the instance that woke, so if several Controllers exist the last one to wake
	/// is the one stored.
	/// </summary>
	public static Controller _ObjCntrlr;
	/// <summary>
	/// A value of 1 is single-player (XP bar, CPU score hidden, score card at the end) and 2 is
	/// against the CPU (win or lose screens); any other value skips both win checks in
	/// TotalScoresCalc.
	/// </summary>
	public int GameMode;
	/// <summary>
	/// Turn changes and resets set this to 0; bust forces it to 2, and win hides the held dart only
	/// when it is not 2.
	/// </summary>
	public int sequence;
	
	/// <summary>
	/// Captured from userdart[0] in Start and reapplied to the throwing dart, user or ai index 0,
	/// on every turn change and reset; the child angles are world eulerAngles, not local ones.
	/// </summary>
	public Vector3 initial_dart_angles;
	public Vector3 initial_dart_child_angles;
	public Vector3 initial_dart_scale;
	public Vector3 initial_dart_position;
	/// <summary>
	/// Position of userdart[1] at Start, used as the base point from which the resting darts are
	/// lined up in arrange_user_darts and arrange_ai_darts.
	/// </summary>
	private Vector3 initial_ai_dart_position;

	
	public UserDartControll user_dart_controll;
	public SwipeControll swipecontroll;
	public AIDart ai_dart_controll;
	public CameraMovementController cam_movement;
	
	/// <summary>
	/// TotalScoresCalc and bust test user_turn before ai_turn, so if both were true only the user
	/// side would be charged.
	/// </summary>
	public bool user_turn;
	public bool ai_turn;
	
	private float widthfactor;
	private float heightfactor;
	
	public GameObject PlayerScore;
	public GameObject CpuScore;
	public int TotalPlayerScore; 
	public int TotalCpuScore;
	/// <summary>
	/// Snapshots taken at the start of each turn; bust restores the running total from these.
	/// </summary>
	public int pre_TotalPlayerScore;
	public int pre_TotalCpuScore;
	/// <summary>
	/// Set by win; while it is true, changeToUser and changeToAi do nothing, and only restFreePlay
	/// or resetTournamnet clear it.
	/// </summary>
	public bool gameFinshed;
	
	public Material aiMaterial;
	public Material userMaterial;
	public Material tranparentMaterial;
	public Texture aiTexture;
	public Texture userTexture;
	public GameObject score_Text;
	
	public GameObject xp_score_cal;
	
	public GameObject Environment;
	public ScreenManager _ScreenManager;
	public int tournamentcount;
	public GameObject score_showing_GameObject;
		
	public AudioClip dart_throw_clip;
	public AudioClip dart_hit_clip;
	public AudioClip clap_clip;
	
	public static bool GameStarted;
	public int dartsused;

	public GameObject[] tutorialSCreenManager;
	/// <summary>
	/// Static, so once closetutorial sets it to 1 the tutorial panels stay off for every later
	/// Controller in the same session.
	/// </summary>
	public static int showtutorial;
	public bool _IsPaused;
	private GameObject xp_bar;

	public Texture[] environ;	
	public AudioClip[] env_clips;	
	public Texture[] dart_textures;	
	public Texture[] board_textures;
	public Material boardmat;
	public Transform targetsize;
	// Use this for initialization
	void Awake() {
		_ObjCntrlr = this;
	}
	
	void Start () {
		
		// Runs first so that userTexture already holds the saved dart skin before it is copied
		// into tranparentMaterial below.
		shop();
		
		if(showtutorial==0)
		{
			Instantiate(tutorialSCreenManager[0]);
		}
		
		GameStarted = true;
		tournamentcount = 0;
		
		// Store the initial dart transform values
		initial_dart_position=user_dart_controll.userdart[0].position;
		initial_dart_angles=user_dart_controll.userdart[0].eulerAngles;
		initial_dart_child_angles=user_dart_controll.userdart[0].GetChild(0).transform.eulerAngles;
		initial_dart_scale=user_dart_controll.userdart[0].localScale;
		
		
		// Reads userdart[1], and the arrange methods index up to 2, so userdart must hold at least
		// three darts.
		initial_ai_dart_position=user_dart_controll.userdart[1].position;
		
		user_turn=true;
		
		user_dart_controll.enabled=true;
		
		user_dart_controll.userdart[0].GetChild(0).GetChild(0).transform.GetComponent<Renderer>().enabled=true;
		tranparentMaterial.mainTexture=userTexture;
		
		ai_turn=false;
		
		// Instantiated before the name lookups below; GameObject.Find only returns active objects,
		// so each named object must exist at this point or the lookup returns null.
		Instantiate(score_Text);
		
		PlayerScore=GameObject.Find("Total_PlayerScore");
		CpuScore=GameObject.Find("Total_CpuScore");
		
		// Free play keeps a reference in xp_bar so that XPCameraGpActivate can toggle it, and
		// hides the CPU label and total because there is no opponent.
		if(GameMode==1)
		{
			
			// For Free Play, instantiate the experience bar.
			xp_bar=Instantiate(xp_score_cal) as GameObject;
			user_dart_controll.xp_score_cal=xp_bar.GetComponent<XP_Score_cal>();
			
			// Disable ai side regulation as not required for one player.
			GameObject.Find("CpuText").active=false;
			CpuScore.active=false;
		}
			
		// Both totals start at 501 and are set even in free play, where the CPU total is hidden.
		TotalPlayerScore=501;
		pre_TotalPlayerScore=501;
		TotalCpuScore=501;
		pre_TotalCpuScore=501;
		
		PlayerScore.transform.GetComponent<TextMesh>().text=TotalPlayerScore.ToString();
		CpuScore.transform.GetComponent<TextMesh>().text=TotalCpuScore.ToString();	

		user_dart_controll.scoreText[0]=GameObject.Find("PScoreText1");
		user_dart_controll.scoreText[1]=GameObject.Find("PScoreText2");
		user_dart_controll.scoreText[2]=GameObject.Find("PScoreText3");
			
		ai_dart_controll.scoreText[0]=GameObject.Find("CScoreText1");
		ai_dart_controll.scoreText[1]=GameObject.Find("CScoreText2");
		ai_dart_controll.scoreText[2]=GameObject.Find("CScoreText3");
	}
	
	/// <summary>
	/// Each panel is looked up by its clone name, and the null checks let this run whether or not
	/// that panel is currently shown.
	/// </summary>
	public void DestroyTutorials()
	{
		if(GameObject.Find("tutorialPanel1(Clone)")!=null)
		{
			Destroy(GameObject.Find("tutorialPanel1(Clone)"));
		}
		if(GameObject.Find("tutorialPanel2(Clone)")!=null)
		{
			Destroy(GameObject.Find("tutorialPanel2(Clone)"));
		}
	}
	
	//Controlling XP bar camera visiblity.
	public void XPCameraGpActivate(bool XpValue)
	{
		// xp_bar is only assigned in GameMode 1, so in other modes this call does nothing.
		if(xp_bar!=null)
		{
			xp_bar.SetActive(XpValue);
		}
	}
	
	//Show sequential tutorials
	public void showtutorial2()
	{
		// Only while tutorials are enabled: replaces the first panel with the second.
		if(showtutorial==0)
		{
			Destroy(GameObject.Find("tutorialPanel1(Clone)"));
			Instantiate(tutorialSCreenManager[1]);
		}
	}
	
	public void closetutorial()
	{
		// The flag is set before the panel is destroyed, so Start and showtutorial2 spawn no
		// further panels.
		showtutorial=1;
		Destroy(GameObject.Find("tutorialPanel2(Clone)"));
	}
	
	/* 
	 * Description : Switching the turn from ai to user.
	 * Basic criteria while switching is to align the both darts to their initial position and mark the player as active. 
	 */
	// Used when switching Turns from ai to User
	public void changeToUser()
	{
		// Ignored once the game is finished, so a late turn change cannot re-enable play after a
		// win.
		if(gameFinshed==false)
		{
			ai_turn=false;
			ai_dart_controll.enabled=false;
			
			// Initial hide all ai darts and prepare to work on user darts and scores.
			arrange_ai_darts();
			
			user_turn=true;
			
			user_dart_controll.enabled=true;
			swipecontroll.enabled=true;
				
			// Reset Positions
			user_dart_controll.userdart[0].position=initial_dart_position;
			user_dart_controll.userdart[0].eulerAngles=initial_dart_angles;
			user_dart_controll.userdart[0].GetChild(0).transform.eulerAngles=initial_dart_child_angles;
			user_dart_controll.userdart[0].localScale=initial_dart_scale;
			
			// Previous State Values
			pre_TotalPlayerScore=TotalPlayerScore;
			// Change Transparent Effect
			tranparentMaterial.mainTexture=userTexture;
			// Reset Controls
			sequence=0;
		}
	}
	
	
	
	/// <summary>
	/// Mirrors changeToUser: it disables the user side, parks the user darts and hands control to
	/// the ai.
	/// </summary>
	public void changeToAi()
	{
		if(gameFinshed==false)
		{		
			user_turn=false;
			
			user_dart_controll.enabled=false;
			swipecontroll.enabled=false;
			
			// Initial hide all user darts and prepare to work on ai darts and scores.
			arrange_user_darts();
					
			ai_turn=true;
			ai_dart_controll.enabled=true;
		
			// The ai's throwing dart takes the same start pose as the user's. Next, temp_count is
			// picked; integer Random.Range excludes its upper bound, so the count is 1 to 6 when
			// diffIndex is 1 and 1 to 2 otherwise.
			ai_dart_controll.aidart[0].position=initial_dart_position;
			ai_dart_controll.aidart[0].eulerAngles=initial_dart_angles;
			ai_dart_controll.aidart[0].GetChild(0).transform.eulerAngles=initial_dart_child_angles;
			ai_dart_controll.aidart[0].localScale=initial_dart_scale;
		
			// For Deciding ai Gameplay
			if(ai_dart_controll.diffIndex==1)
				ai_dart_controll.temp_count=Random.Range(1,7);
			else
				ai_dart_controll.temp_count=Random.Range(1,3);
		
		
			pre_TotalCpuScore=TotalCpuScore;
		
			// Changetransparency uses this shared material, so faded darts show the skin of the
			// side whose turn it is.
			tranparentMaterial.mainTexture=aiTexture;
		
			sequence=0;
		}
	}
	
	/// <summary>
	/// Parks all three user darts in a row, each 0.03 further left along x from the saved spare
	/// position (i=2 gives x−0.06), sets their resting angles and user material, and hides the ai
	/// score slots; userdart and the ai scoreText need three entries each.
	/// </summary>
	public void arrange_user_darts()
	{
	 	for(int i=0;i<3;i++)
		{
			user_dart_controll.userdart[i].position=new Vector3(initial_ai_dart_position.x-(0.03f*i),initial_ai_dart_position.y,initial_ai_dart_position.z);
			user_dart_controll.userdart[i].eulerAngles=new Vector3(45f,0,0);
			user_dart_controll.userdart[i].transform.GetChild(0).localEulerAngles=new Vector3(2.152206f,0,45f);
			user_dart_controll.userdart[i].transform.GetChild(0).GetChild(0).transform.GetComponent<Renderer>().material= userMaterial;

			ai_dart_controll.scoreText[i].active=false;
		}	
	}
	
	/// <summary>
	/// Same layout for the ai darts, shifted 0.45 further left with 0.04 spacing (i=2 gives
	/// x−0.53), and it hides the user score slots.
	/// </summary>
	public void arrange_ai_darts()
	{
		for(int i=0;i<3;i++)
		{
			ai_dart_controll.aidart[i].position=new Vector3(initial_ai_dart_position.x-(0.04f*i)-0.45f,initial_ai_dart_position.y,initial_ai_dart_position.z);
			ai_dart_controll.aidart[i].eulerAngles=new Vector3(45f,0,0);
			ai_dart_controll.aidart[i].transform.GetChild(0).localEulerAngles=new Vector3(2.152206f,0,45f);	
			ai_dart_controll.aidart[i].transform.GetChild(0).GetChild(0).transform.GetComponent<Renderer>().material = aiMaterial;	
			
			user_dart_controll.scoreText[i].active=false;
		}	
	}
	
	/// <summary>
	/// Subtracts the active side's last score, for example 501 − 60 = 441; a total of exactly 0
	/// wins and a total below 0 busts.
	/// </summary>
	public void TotalScoresCalc()
	{
		//Calculating Scores for both Ai and User
		if(user_turn==true)
		{
			TotalPlayerScore=TotalPlayerScore-user_dart_controll.score;
		}
		else if(ai_turn==true)
		{
			TotalCpuScore=TotalCpuScore-ai_dart_controll.score;
		}
		
		//Calculating the status of both User and CPU
		if(GameMode==2)
		{
			// In GameMode 2 all four checks run one after another and each tests both totals, not
			// only the active side's. A player total of 0 loads WonScreen and adds one to
			// tournamentcount, and a CPU total of 0 loads LoseScreen.
			if(TotalPlayerScore==0)
			{
				win();
				tournamentcount+=1;
				
				StartCoroutine(loadresult(1)); 
			}
			if(TotalCpuScore==0)
			{
				win();
				StartCoroutine(loadresult(0));
			}
			if(TotalPlayerScore<0)
			{
				bust();
			}
			if(TotalCpuScore<0)
			{
				bust();
			}
		}
		else if(GameMode==1)
		{
			// Single-player checks only the player total; the clap plays only when the stored
			// sound setting equals "SoundOn".
			if(TotalPlayerScore==0)
			{
				win();	
				StartCoroutine(showscorecard());
		
				if(SoundController.is_sound_enabled=="SoundOn")
					AudioSource.PlayClipAtPoint(clap_clip,new Vector3(0,0,0));	
			}
			else if(TotalPlayerScore<0)
			{
				bust();
			}
		}
		
		// Refreshed after win or bust, so the label shows the restored total after a bust.
		PlayerScore.transform.GetComponent<TextMesh>().text=TotalPlayerScore.ToString();
		CpuScore.transform.GetComponent<TextMesh>().text=TotalCpuScore.ToString();	
	}
	
	// Coroutines to delay/wait the loading of scene until win animation.
	private IEnumerator showscorecard()
	{
		// The 0.3 s wait comes before the background and score card load; the later 0.2 s wait
		// runs after LoadScreen and changes nothing here.
		yield return new WaitForSeconds(0.3f);
		Camera.main.GetComponent<GUIFlowPattern>().generateBG();
		_ScreenManager.LoadScreen("ScoreCard");
		
		yield return new WaitForSeconds(0.2f);
	}
	
	//Restart Gameplay in FreePlay Mode
	public void restFreePlay()
	{
		
		// Restores the free-play start state. arrange_user_darts parks all three darts, so dart 0
		// must be put back in its throwing pose after that call; it also needs xp_score_cal, which
		// only GameMode 1 assigns.
		sequence=0;
		user_turn=true;
		gameFinshed=false;
		dartsused=0;
		user_dart_controll.xp_score_cal.score=0;
				
		TotalPlayerScore=501;
		pre_TotalPlayerScore=501;
		TotalCpuScore=501;
		pre_TotalCpuScore=501;
		
		PlayerScore.transform.GetComponent<TextMesh>().text=TotalPlayerScore.ToString();
		CpuScore.transform.GetComponent<TextMesh>().text=TotalCpuScore.ToString();
		
		user_dart_controll.score=0;
		user_dart_controll.enabled=true;
		user_dart_controll.userdart[0].GetChild(0).GetChild(0).transform.GetComponent<Renderer>().enabled=true;
		tranparentMaterial.mainTexture=userTexture;
		
		arrange_user_darts();
		
				
		user_dart_controll.userdart[0].position=initial_dart_position;
		user_dart_controll.userdart[0].eulerAngles=initial_dart_angles;
		user_dart_controll.userdart[0].GetChild(0).transform.eulerAngles=initial_dart_child_angles;
		user_dart_controll.userdart[0].localScale=initial_dart_scale;
		
		resetscoreonboard();
		
		// Controls come back after the 0.2 s delay in enablecontrolls, which also clears
		// _IsPaused.
		StartCoroutine(enablecontrolls());
	}
	
	// Coroutines to delay/wait the Showing of win/Lose animation till the dart touches the board
	private IEnumerator loadresult(int obj)
	{
		
		// obj 1 loads WonScreen and obj 0 loads LoseScreen; any other value still generates the
		// background but loads no screen.
		yield return new WaitForSeconds(0.3f);
		Camera.main.GetComponent<GUIFlowPattern>().generateBG();
		
		if(obj==1)
		{
			_ScreenManager.LoadScreen("WonScreen");
		}
		else if(obj==0)
		{
			_ScreenManager.LoadScreen("LoseScreen");
		}
	}

	
	//Reset Gameplay on Running out of 3 shots.
	public void resetTournamnet()
	{
		
		// Like restFreePlay, but it also clears the ai score and parks the ai darts; it leaves
		// dartsused and the XP score alone.
		sequence=0;
		user_turn=true;
		gameFinshed=false;
		
		TotalPlayerScore=501;
		pre_TotalPlayerScore=501;
		TotalCpuScore=501;
		pre_TotalCpuScore=501;
		
		PlayerScore.transform.GetComponent<TextMesh>().text=TotalPlayerScore.ToString();
		CpuScore.transform.GetComponent<TextMesh>().text=TotalCpuScore.ToString();
		
		user_dart_controll.score=0;
		user_dart_controll.enabled=true;
		user_dart_controll.userdart[0].GetChild(0).GetChild(0).transform.GetComponent<Renderer>().enabled=true;
		tranparentMaterial.mainTexture=userTexture;
		
		arrange_user_darts();
		
				
		user_dart_controll.userdart[0].position=initial_dart_position;
		user_dart_controll.userdart[0].eulerAngles=initial_dart_angles;
		user_dart_controll.userdart[0].GetChild(0).transform.eulerAngles=initial_dart_child_angles;
		user_dart_controll.userdart[0].localScale=initial_dart_scale;
		
		resetscoreonboard();
		
		ai_dart_controll.score=0;
		
		ai_dart_controll.aidart[0].GetChild(0).GetChild(0).transform.GetComponent<Renderer>().enabled=true;
					
		arrange_ai_darts();
		
        StartCoroutine(enablecontrolls());
	}
	
	
	// Rest/Reset Score from Score Text Board.
	private void resetscoreonboard()
	{
		// Clears the text of all six score slots, three per side.
		for(int i=0;i<3;i++)
		{
			user_dart_controll.scoreText[i].transform.GetComponent<TextMesh>().text=null;
			ai_dart_controll.scoreText[i].transform.GetComponent<TextMesh>().text=null;
		}
	}
	
	//Criteria when Bust happens during Gameplay.
	public void bust()
	{
		// Restores the total from the turn-start snapshot and marks the remaining throws with "X".
		// From sequence 0, slots 1 and 2 get "X"; from 1, only slot 2; from 2, none. Since i stays
		// below 2, i+1 never goes past index 2.
		if(user_turn==true)
		{
			TotalPlayerScore=pre_TotalPlayerScore;
			PlayerScore.transform.GetComponent<TextMesh>().text=TotalPlayerScore.ToString();
			
			
			for(int i=sequence;i<2;i++)
			{
				user_dart_controll.scoreText[(i+1)].transform.GetComponent<TextMesh>().text="X";
				user_dart_controll.scoreText[(i+1)].active=true;
			}
			
			sequence=2;
			
			// Free play also costs two XP levels for each bust.
			if(GameMode==1)
				user_dart_controll.xp_score_cal.Xp_level-=2;
			
		}
		else if(ai_turn==true)
		{
			TotalCpuScore=pre_TotalCpuScore;
			CpuScore.transform.GetComponent<TextMesh>().text=TotalCpuScore.ToString();
			
			for(int i=sequence;i<2;i++)
			{
				ai_dart_controll.scoreText[(i+1)].transform.GetComponent<TextMesh>().text="X";
				ai_dart_controll.scoreText[(i+1)].active=true;
			}
			
			sequence=2;
		}
	}
	
	//Criteria when a win happens during Gameplay.
	public void win()
	{
		// Stops both sides. When sequence is not 2, the dart still held at index 0 is hidden for
		// each side.
		gameFinshed=true;
		user_turn=false;
		
		user_dart_controll.enabled=false;
		swipecontroll.enabled=false;
		if(sequence!=2)
		{
			user_dart_controll.userdart[0].GetChild(0).GetChild(0).transform.GetComponent<Renderer>().enabled=false;
		}	
		
		ai_turn=false;
		ai_dart_controll.enabled=false;
		if(sequence!=2)
		{
			ai_dart_controll.aidart[0].GetChild(0).GetChild(0).transform.GetComponent<Renderer>().enabled=false;
		}
		
		// Free play saves the XP level under "Dart_XP" when the game ends.
		if(GameMode==1)
			PlayerPrefs.SetInt("Dart_XP",user_dart_controll.xp_score_cal.Xp_level);
	}
	

	/// <summary>
	/// Gives the dart's mesh the shared tranparentMaterial and then sets its colour to white at 0.4
	/// alpha.
	/// </summary>
	public void Changetransparency(Transform DartToBeChanged)
	{
		DartToBeChanged.transform.GetChild(0).GetChild(0).transform.GetComponent<Renderer>().material=tranparentMaterial;
		DartToBeChanged.transform.GetChild(0).GetChild(0).transform.GetComponent<Renderer>().material.color=new Color(1,1f,1f,0.4f);
	}
	
	/// <summary>
	/// Scales a rect laid out for a 735×550 screen to the current one; at 1470×1100 both factors
	/// are 2, so (10,10,100,50) becomes (20,20,200,100).
	/// </summary>
	private  Rect ResolutionHelper(Rect rect)
	{
		widthfactor=Screen.width/735f;
		heightfactor=Screen.height/550f;
		
		return new Rect(rect.x*widthfactor,rect.y*heightfactor,rect.width*widthfactor,rect.height*heightfactor);
	}
	
	public IEnumerator enablecontrolls()
	{
		yield return new WaitForSeconds(0.2f);
		
		_IsPaused=false;
		
		Camera.main.GetComponent<SwipeControll>().enabled=true;
		// The SwipeControll and Controller toggled here are the components on the main camera, not
		// the fields of this instance.
		Camera.main.GetComponent<Controller>().enabled=true;
	}
	
	public void disableControlls()
	{
		Debug.Log("Controls Disabled");
		
		// Marks the game as paused and disables the main camera's swipe and controller components.
		_IsPaused=true;
		Camera.main.GetComponent<SwipeControll>().enabled=false;
		Camera.main.GetComponent<Controller>().enabled=false;
	}
	
	// Setting the respective assets to In-game regarding what we got in shop.
	public void shop()
	{
		// Each saved index from 1 to 4 selects array entry 0 to 3; 0, the PlayerPrefs.GetInt
		// default for a missing key, or any other value leaves the clip or texture already set in
		// the inspector.
		int final_values=0;
		final_values=PlayerPrefs.GetInt("WallsActive");
		AudioSource audio=Environment.GetComponent<AudioSource>();
		Material mat=Environment.GetComponent<Renderer>().material;
		
		switch(final_values)
		{
			case 1:
			
			audio.GetComponent<AudioSource>().clip=env_clips[0];
			mat.mainTexture=environ[0];
			break;
	
			case 2:
			
			audio.GetComponent<AudioSource>().clip=env_clips[1];
			mat.mainTexture=environ[1];
			break;
			
			case 3:
			
			audio.GetComponent<AudioSource>().clip=env_clips[2];
			mat.mainTexture=environ[2];
			break;
			
			case 4:
			
			audio.GetComponent<AudioSource>().clip=env_clips[3];
			mat.mainTexture=environ[3];
			break;
		}
		
		// The environment loop plays only when the stored sound setting equals "SoundOn".
		if(SoundController.is_sound_enabled=="SoundOn")
			Environment.GetComponent<AudioSource>().Play();
			
		int mat_index=0;
		mat_index=PlayerPrefs.GetInt("DartsActive");
		switch(mat_index)
		{
			case 1:
			
			userMaterial.mainTexture=dart_textures[0];
			userTexture=dart_textures[0];
			break;
			
			case 2:
			userMaterial.mainTexture=dart_textures[1];
			userTexture=dart_textures[1];
			break;
			
			case 3:
			userMaterial.mainTexture=dart_textures[2];
			userTexture=dart_textures[2];
			break;
			
			case 4:
			userMaterial.mainTexture=dart_textures[3];
			userTexture=dart_textures[3];
			break;
			
		}
		
		int board_index=0;
		board_index=PlayerPrefs.GetInt("BoardsActive");
		switch(board_index)
		{
			
			case 1:
			boardmat.mainTexture=board_textures[0];
			break;
			
			case 2:
			boardmat.mainTexture=board_textures[1];
			break;
			
			case 3:
			boardmat.mainTexture=board_textures[2];
			break;
			
			case 4:
			boardmat.mainTexture=board_textures[3];
			break;
		}
		
		// A smaller targetSpeed comes with a higher setting: 0, also the value when the key is
		// unset, gives 0.04, and 5 gives 0.02; values outside 0–5 leave the field as it was.
		int speed_integer=0;
		speed_integer=PlayerPrefs.GetInt("dart_target_speed");
		
		switch(speed_integer)
		{
			case 0:swipecontroll.targetSpeed=0.04f;
			break;
			
			case 1:swipecontroll.targetSpeed=0.035f;
			break;
			
			case 2:swipecontroll.targetSpeed=0.03f;
			break;
			
			case 3:swipecontroll.targetSpeed=0.027f;
			break;
			
			case 4:swipecontroll.targetSpeed=0.023f;
			break;
			
			case 5:swipecontroll.targetSpeed=0.02f;
			break;
		}
		
		// Setting 0 gives the largest target (1.2) and 5 the smallest (0.8); z always stays 1.
		int targetsize_integer=0;
		targetsize_integer=PlayerPrefs.GetInt("dart_target_size");
		
		switch(targetsize_integer)
		{
			
			case 0:targetsize.localScale=new Vector3(1.2f,1.2f,1f);
			break;
			
			case 1:targetsize.localScale=new Vector3(1.1f,1.1f,1f);
			break;
			
			case 2:targetsize.localScale=new Vector3(1f,1f,1f);
			break;
			
			case 3:targetsize.localScale=new Vector3(.95f,.95f,1f);
			break;
			
			case 4:targetsize.localScale=new Vector3(.9f,.9f,1f);
			break;
			
			case 5:targetsize.localScale=new Vector3(.8f,.8f,1f);
			break;
		}
		
	}
	
}

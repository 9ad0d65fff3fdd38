/*
 * Coordinates one tournament. It spawns the first camera prefab and initializes the handler from
 * Update once that handler has registered itself. It hides the bracket while a match runs (onPlay)
 * and shows it again and advances it after a player win (OnPlayerProgressMatch). It also stores
 * the next match's display names in PlayerPrefs and forwards completion to
 * tournamentcompleteCallBack.
 */
using UnityEngine;

using System.Collections.Generic;

public class TournamentDelegate : MonoBehaviour {
	public delegate void ontournamentComplete();
	
	public ontournamentComplete tournamentcompleteCallBack;
	
	public GameObject[]	_TournamentCameras;
	public int			_TournamentType;
	
	public TournamentHandler _TournamentHandlerScr;
	GameObject	mCurCamObject;
	
	/// <summary>
	/// True means nothing is pending. CreateTournament clears it, and it becomes true again only
	/// once a handler exists, so Init is retried every frame until then.
	/// </summary>
	bool				mbInit = true;
	
	string					currentOpponent = "NoOpponent";
	
	public void CreateTournament(){
		// Only type 0 creates anything; any other value leaves the tournament empty.
		if(_TournamentType == 0){
			// Creating a tournament;
			mCurCamObject = (GameObject)Instantiate(_TournamentCameras[0]);
			// The camera's Start then spawns the handler and passes this delegate on to it.
			mCurCamObject.GetComponent<TournamentCamera>()._TournamentDelegate = this;
			mbInit = false;
		}
	}
	
	public void destroyTournament(){
		// Destroy The Tournament Scenes
		if(mCurCamObject != null){
			Destroy(mCurCamObject);
			mCurCamObject = null;
		}
		if(_TournamentHandlerScr){
			Destroy(_TournamentHandlerScr.gameObject);
			_TournamentHandlerScr = null;
		}
	}
	
	void Start () {
	
	}
	
	static Dictionary<string, int> ai;

    public void OnMatchBetweenPlayerAndAIType(string pAIType)
	{
		// Pass the result to next scene
		if (currentOpponent != pAIType) {
			Debug.Log ("Match against AI: " + pAIType);
			currentOpponent = pAIType;
		}


		// The first display name is always player1 and the AI number picks the second, e.g. AI_5
		// gives player5. Any other tag, AI_1 included, leaves both names unchanged.
		switch (pAIType) {
			
		case	"AI_2":
			PlayerPrefs.SetString("player1Display", "player1");
			PlayerPrefs.SetString("player2Display", "player2");
			break;
			
		case	"AI_3":
			PlayerPrefs.SetString("player1Display", "player1");
			PlayerPrefs.SetString("player2Display", "player3");
			break;
		case	"AI_4":
			PlayerPrefs.SetString("player1Display", "player1");
			PlayerPrefs.SetString("player2Display", "player4");
			break;
		case	"AI_5":
			PlayerPrefs.SetString("player1Display", "player1");
			PlayerPrefs.SetString("player2Display", "player5");
			break;
		case	"AI_6":
			PlayerPrefs.SetString("player1Display", "player1");
			PlayerPrefs.SetString("player2Display", "player6");
			break;				
		case	"AI_7":
			PlayerPrefs.SetString("player1Display", "player1");
			PlayerPrefs.SetString("player2Display", "player7");
			break;
		case	"AI_8":
			PlayerPrefs.SetString("player1Display", "player1");
			PlayerPrefs.SetString("player2Display", "player8");
			break;
		}
	}
	
	public void onPlay(){
		Debug.Log ("Tournament Match Started");
		if(mCurCamObject != null){
			mCurCamObject.SetActiveRecursively(false);	
		}
		
		if(_TournamentHandlerScr != null){
			_TournamentHandlerScr.gameObject.SetActiveRecursively(false);
		}
	}
	
	
	public void OnPlayerProgressMatch(){
		if(mCurCamObject != null){
			mCurCamObject.SetActiveRecursively(true);	
		}
		
		if(_TournamentHandlerScr != null){
			_TournamentHandlerScr.gameObject.SetActiveRecursively(true);
			_TournamentHandlerScr.PlayerWon();
		}
	}
	
	void		Init(){
		if(_TournamentHandlerScr != null){
			_TournamentHandlerScr.Init();
			mbInit = true;
		}
	}
	
	public void OnTournamentComplete(){
		if(tournamentcompleteCallBack != null){
			tournamentcompleteCallBack();
		}
	}
	
	void Update () {
		if(!mbInit){ // Delayed Tournament Initialization
			Init();
		}
	}
}

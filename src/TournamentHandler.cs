/*
 * Runs an eight-entrant bracket whose state lives in mData, which maps string keys to ints.
 * createRandomData assigns a character number to each preliminary slot and marks every match
 * undecided. Init then steps through the matches with moveToNextMatchWithWinner, which records the
 * last winner, marks the next match active and calls refresh. refresh pushes mData into the
 * section objects, which report the pairing back through setPlayer1And2. A match with "Player" in
 * it goes to the delegate to be played, and a match between AIs is decided at random while the
 * walk goes on.
 */
using UnityEngine;

using System.Collections.Generic;

public class TournamentHandler : MonoBehaviour {
	public TournamentDelegate _delegate;
	
	public TournamentSectionObject[] Preliminary;
	public TournamentSectionObject[] matchSet1;
	public TournamentSectionObject[] matchSet2;
	public TournamentSectionObject[] matchSet3;
	
	public string[]			PlayerNames;
	public Material[]		_CharacterMaterial;
	
	
	int	matchIndex1 = 0;
	int	matchIndex2 = 0;
	int	matchIndex3 = 0;
	
	Dictionary<string, int>		mData = null ;
	
	
	TournamentSectionObject		mCurMatch;
	string						mCurMatchName;
	int							mPlayer1Tag = 0;
	int							mPlayer2Tag = 0;
	
	int							PlayerPos = 1;
	
	string						mstrPlayer1 = string.Empty;
	string						mstrPlayer2 = string.Empty;
	
	public GameObject nextbutton;
	
	bool						mbShouldInit = false;
	
	public CScrollerScr			_ScrollScr;
	// Use this for initialization
	
	void Start () {
		
		if(mData == null){
			createRandomData();
		}
		
		// Registration comes after the data is built, so the delegate's deferred Init always finds
		// mData.
		if(_delegate != null){
			_delegate._TournamentHandlerScr = this;
		}
	}
	
	void createRandomData(){
		/// ASSUMING:  Preliminary has exactly 8 players
		int[]	randomNumbers = new int[8];
		for(int i = 0 ; i < randomNumbers.Length ; i++){
			randomNumbers[i] = (i + 1);
		}
		
		// Swaps touch only positions 1 to 7, so the array stays a permutation of 1..8 and index 0
		// always keeps 1.
		for(int i = 0 ; i < randomNumbers.Length ; i++){
			for(int j = 0 ; j < randomNumbers.Length ; j++){
				int iRandom = Random.Range(1, randomNumbers.Length);
				if(j != iRandom && j != 0){
					int temp = randomNumbers[j];
					randomNumbers[j] = randomNumbers[iRandom];
					randomNumbers[iRandom] = temp;
				}
			}
		}
		
		mData = new Dictionary<string, int>();
		
		
		mData["player_1"] = randomNumbers[0];
		mData["player_2"] = randomNumbers[1];
		mData["player_3"] = randomNumbers[2];
		mData["player_4"] = randomNumbers[3];
		mData["player_5"] = randomNumbers[4];
		mData["player_6"] = randomNumbers[5];
		mData["player_7"] = randomNumbers[6];
		mData["player_8"] = randomNumbers[7];
		// The character number treated as the human; 1 matches slot player_1, which the shuffle
		// never moves.
		mData["player"] = 1;
		
		
		// Match values: 0 undecided, 1 or 2 the winning side, 3 active.
		mData["matchSet1_1"] = 0;
		mData["matchSet1_2"] = 0;
		mData["matchSet1_3"] = 0;
		mData["matchSet1_4"] = 0;
		
		mData["matchSet2_1"] = 0;
		mData["matchSet2_2"] = 0;
		
		mData["matchSet3_1"] = 0;
	}
	
	void setMatchStatesWithData(){
		TournamentSectionObject[] mSet = matchSet1;
		string str = "matchSet";
		str = "player";
		string	index;
		int dataValue;
		
		int iPlayer = 1;
		
		if(mData.ContainsKey("player")){ // Player might change during the game.
			iPlayer = (int)mData["player"];	
		}
		
		for(int i = 1 ; i <= Preliminary.Length ; i++){
			index = str + "_" + i;
			if(mData.ContainsKey(index)){
				dataValue = mData[index];
				// Character numbers are 1-based, so 3 selects _CharacterMaterial[2].
				Preliminary[i-1].gameObject.GetComponent<Renderer>().material = _CharacterMaterial[dataValue-1];
				if(iPlayer != dataValue){
					// Tags such as "AI_4" are the values the delegate's switch matches on.
					Preliminary[i-1]._CharacterTag = "AI_" + dataValue;
				}else{
					Preliminary[i-1]._CharacterTag = "Player";	
				}
			}
		}
		
		str = "matchSet";
		for(int mSetIndex = 1 ; mSetIndex <= 3 ; mSetIndex++){
			switch(mSetIndex){
			case 1:
				mSet = matchSet1;
				break;
			case 2:
				mSet =  matchSet2;
				break;
			case 3:
				mSet =  matchSet3;
				break;
			}
			// Builds keys such as "matchSet2_1"; missing keys leave that section's state as it is.
			index = str+mSetIndex+"_";
			for(int i = 1 ; i <= mSet.Length ; i++){
				string tempIndex = index + i;
				if(mData.ContainsKey(tempIndex)){
					dataValue = mData[tempIndex];	
					// Values outside 0 to 3 leave the state unchanged.
					switch(dataValue){
					case 0: // Undedcided
						mSet[i-1]._ProgressState = TournamentProgressState.UnDecided;
						break;
					case 1: // Winner is 1
						mSet[i-1]._ProgressState = TournamentProgressState.Decided_WinnerIs1;
						break;
					case 2: // Winner is 2
						mSet[i-1]._ProgressState = TournamentProgressState.Decided_WinnerIs2;
						break;
					case 3: // Active
						mSet[i-1]._ProgressState = TournamentProgressState.Active;
						break;
					}
				}
			}
		}
		
		
	}
	
	public void Init(){
		mCurMatchName = "NoMatch";
		// No "NoMatch" key exists, so winner 0 is discarded and the walk starts at matchSet1_1.
		moveToNextMatchWithWinner(0);
	}
	
	void refresh(){
		if(mData != null){
			setMatchStatesWithData();
			// Lower rounds refresh first, so each match reads feeder tags that are already
			// updated.
			for(int i = 0 ; i < Preliminary.Length ; i++){
				Preliminary[i].refreshObject();	
			}
			
			for(int i = 0 ; i < matchSet1.Length ; i++){
				matchSet1[i].refreshObject();	
			}
			
			for(int i = 0 ; i < matchSet2.Length ; i++){
				matchSet2[i].refreshObject();	
			}
			
			for(int i = 0 ; i < matchSet3.Length ; i++){
				matchSet3[i].refreshObject();	
			}
			
			
			Debug.Log(mstrPlayer1 + " vs " + mstrPlayer2);
			
			
			// PlayerPos records the human's side, and tempName becomes the opponent's tag.
			if(mstrPlayer1 == "Player" || mstrPlayer2 == "Player"){
				string tempName = mstrPlayer1;
				if(mstrPlayer1 == "Player"){
					PlayerPos = 1;
					tempName = mstrPlayer2;
				}
				
				if(mstrPlayer2 == "Player"){
					PlayerPos = 2;
				}
				
				if(_ScrollScr != null){
					_ScrollScr.moveToPosition(mCurMatch.gameObject.transform.position);
				}
				_delegate.OnMatchBetweenPlayerAndAIType(tempName);
			}else{
				// The int overload excludes the upper bound, so this picks 1 or 2. It recurses
				// until a match with the player comes up or the sets run out.
				moveToNextMatchWithWinner(Random.Range(1, 3));
			}
		}else{
			Debug.Log ("No TournamentData");	
		}
	}
	
	public void		setPlayer1And2(string pPlayer1, string pPlayer2){
		mstrPlayer1 = pPlayer1;
		mstrPlayer2 = pPlayer2;
	}
	
	void moveToNextMatchWithWinner(int pPlayer1Or2){
		
		if(mData.ContainsKey(mCurMatchName)){
			mData[mCurMatchName] = pPlayer1Or2; //Set Winner for this match.		
		}
		// Get Next Match
		if(matchIndex1 <= matchSet1.Length - 1){
			mCurMatch = matchSet1[matchIndex1];
			matchIndex1++;
			
			mCurMatchName = "matchSet1_"+matchIndex1;
			
			mCurMatch._ProgressState = TournamentProgressState.Active;
			
			mData[mCurMatchName] = 3;
			
		}else if(matchIndex2 <= matchSet2.Length - 1){
			mCurMatch = matchSet2[matchIndex2];
			matchIndex2++;
			
			mCurMatchName = "matchSet2_"+matchIndex2;
			
			mCurMatch._ProgressState = TournamentProgressState.Active;

			mData[mCurMatchName] = 3;
			
		}else if(matchIndex3 <= matchSet3.Length - 1){
			mCurMatch = matchSet3[matchIndex3];
			matchIndex3++;
			
			mCurMatchName = "matchSet3_"+matchIndex3;
			
			mCurMatch._ProgressState = TournamentProgressState.Active;
			mData[mCurMatchName] = 3;
		}else{
			// NO more Games Left
			refresh();
			OnTournamentComplete();
			
			return;
		}
		refresh();
	}
	
	
	/// <summary>
	/// Uses the side found by the last refresh, so the human's side is recorded as the winner.
	/// </summary>
	public void PlayerWon(){
		moveToNextMatchWithWinner(PlayerPos);
	}
	
	void OnTournamentComplete(){
		_delegate.OnTournamentComplete();
	}
	
	void Update () {
		// beginHandler only raises this flag, so Init runs on the next frame.
		if(mbShouldInit){
			Init();
			mbShouldInit = false;
		}
	}
	
	public void beginHandler(){
		mbShouldInit = true;
	}
}

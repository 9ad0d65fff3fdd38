/*
 * One node of the bracket drawing, whose _Player1 and _Player2 refer to the nodes that feed it.
 * Start builds three line segments from this node toward each feeder. refreshObject applies
 * _ProgressState: it colours those lines, copies the winner's _CharacterTag up and, once a match
 * is decided, takes the winner's material and puts a cross over the loser. An active node reports
 * both feeder tags to mHandler.
 */
using UnityEngine;
using System.Collections;

public class TournamentSectionObject : MonoBehaviour {
	
	
	
	
	public GameObject 		LinePrefab;
	
	public GameObject		CrossPrefab;
	
	
	
	public GameObject		_Player1;
	public GameObject		_Player2;
	
	
	
	public bool				_ShowTrail;
	public bool				_TextureWillNotChange;
	
	public				TournamentHandler	mHandler = null;
	
	/// <summary>
	/// The sign in CreateLineSet lifts the near segment for player 1 and lowers it for player 2.
	/// </summary>
	public				Vector3				LineCenterOffset = new Vector3(0.0f , 0.2f, 0.0f);
	
	public TournamentProgressState _ProgressState = TournamentProgressState.UnDecided;
	
	public float		_LineThickness = 0.1f;

	public float		mfZOffset = -2.0f;
	public string		_CharacterTag = string.Empty;
	
	ArrayList LineSet1 = new ArrayList();
	ArrayList LineSet2 = new ArrayList();
	
	GameObject	mCross = null;
	
	string		Player1Tag = string.Empty;
	string		Player2Tag = string.Empty;
	
	void Start () {
		if(LinePrefab == null){
			Debug.Log("Line Prefab Missing");	
		}
		
		if(_Player1 != null){
			_Player1.GetComponent<TournamentSectionObject>().setNextPost(gameObject);
			CreateLineSet(1, _Player1);
		}
		
		if(_Player2 != null){
			_Player2.GetComponent<TournamentSectionObject>().setNextPost(gameObject);
			CreateLineSet(2, _Player2);
		}
	}
	
	public void setNextPost(GameObject gameObject){}
	
	void CreateLineSet(int setNumber, GameObject PlayerObject){
		GameObject obj = PlayerObject;
		
		Vector3 posDiff = obj.transform.position - gameObject.transform.position;
		int sign = 1;
		ArrayList lineSet = LineSet1;
		if(setNumber == 2){
			sign = -1;
			lineSet = LineSet2;
		}
		
		float	mag = Vector3.Magnitude(posDiff);
		
		// A feeder at exactly this position gets no lines.
		if(mag > 0){
			
			// Example for player 1 with posDiff (-4, 2, 0): nPosDiff3 is (-1, 0.2, 0) and
			// nPosDiff3H is (-3, 2, 0). That gives a horizontal segment over x from -2 to 0 at y
			// 0.2, and a vertical segment at x -2 centred on y 1.1 with height 1.9. The last
			// horizontal segment runs over x from -4 to -2 at y 2, which reaches the feeder.
			Vector3 nPosDiff3 = new Vector3(posDiff.x/4.0f , 0.0f, 0.0f) + sign * LineCenterOffset;
			Vector3 nPosDiff3H = new Vector3(posDiff.x* 3.0f/4.0f, posDiff.y, 0.0f);
			
			GameObject newLine1 = (GameObject)Instantiate(LinePrefab);
			newLine1.transform.position = gameObject.transform.position + nPosDiff3 + new Vector3(0,0,mfZOffset);
			newLine1.transform.localScale = new Vector3(Mathf.Abs(posDiff.x/2.0f) , _LineThickness , _LineThickness );
			lineSet.Add(newLine1);
			// Parenting keeps the lines with this node when it moves, hides or is destroyed.
			newLine1.transform.parent = transform;
			
			
			newLine1 = (GameObject)Instantiate(LinePrefab);
			newLine1.transform.position = gameObject.transform.position + new Vector3(posDiff.x/2.0f, ((nPosDiff3 + nPosDiff3H)/2.0f).y, 0) + new Vector3(0,0,mfZOffset);
			newLine1.transform.localScale = new Vector3(_LineThickness, Mathf.Abs(posDiff.y) + _LineThickness - Mathf.Abs(LineCenterOffset.y) , _LineThickness  );
			lineSet.Add(newLine1);
			newLine1.transform.parent = transform;
			
			
			newLine1 = (GameObject)Instantiate(LinePrefab);
			newLine1.transform.position = gameObject.transform.position + nPosDiff3H + new Vector3(0,0,mfZOffset);
			newLine1.transform.localScale = new Vector3(Mathf.Abs(posDiff.x/2.0f), _LineThickness, _LineThickness  );
			lineSet.Add(newLine1);
			newLine1.transform.parent = transform;
		}
	}
	
	public void refreshObject(){
		setState(_ProgressState);
	}
	
	void setState(TournamentProgressState pState){
		if(_Player1 != null){
			// Tags are re-read on every refresh, so changes made to the feeders show through.
			Player1Tag = _Player1.GetComponent<TournamentSectionObject>()._CharacterTag;
		}

		if(_Player2 != null){
			Player2Tag = _Player2.GetComponent<TournamentSectionObject>()._CharacterTag;
		}
		
		_ProgressState = pState;
		
		switch(_ProgressState){
			case TournamentProgressState.Active:
			
				setLineArrayActive(LineSet1 , true);
				setLineArrayActive(LineSet2 , true);
				// mHandler must be set on any node that can become active.
				mHandler.setPlayer1And2(Player1Tag, Player2Tag);
				break;
				
			case TournamentProgressState.Decided_WinnerIs1:
				// The winner's tag moves up, so the next round sees who advanced.
				_CharacterTag = Player1Tag;
				setLineArrayActive(LineSet1 , false);
				setLineArrayActive(LineSet2 , false);
				
				LoadMaterialOfPlayer(1);
				break;
			case TournamentProgressState.Decided_WinnerIs2:
				_CharacterTag = Player2Tag;
				setLineArrayActive(LineSet1, false);
				setLineArrayActive(LineSet2, false);
				LoadMaterialOfPlayer(2);
				break;
			case TournamentProgressState.UnDecided:
                setLineArrayActive(LineSet1, false);
				setLineArrayActive(LineSet2, false);
				break;
		}
	}
	
	void setLineArrayActive(ArrayList lineSet , bool pActive){
		foreach(GameObject lineObj in lineSet){
			if(pActive){
				// Green marks the lines of the match in progress and the winner trail; black marks everything else.
				lineObj.GetComponent<Renderer>().material.color = Color.green;
			}else{
				lineObj.GetComponent<Renderer>().material.color = Color.black;
			}
		}
	}
	
	/// <summary>
	/// _Player1, _Player2 and CrossPrefab must be set for any node that gets decided.
	/// </summary>
	void LoadMaterialOfPlayer(int PlayerNumber){
		
		if(PlayerNumber==1){
			TournamentSectionObject player1 = _Player1.GetComponent<TournamentSectionObject>();
			if(player1){
				// A trail flag on the winning feeder carries upward, and only that feeder's lines
				// turn green.
				if(player1._ShowTrail){
					// Use Player 1's Trail
					_ShowTrail = true;
					setLineArrayActive(LineSet1, true);
					setLineArrayActive(LineSet2, false);
				}
				
				// When _TextureWillNotChange is set, the node keeps its own material.
				if(!_TextureWillNotChange){
					// if it changes
					gameObject.GetComponent<Renderer>().material = _Player1.GetComponent<Renderer>().material;
				}
			}
			// A cross marks the losing feeder, placed at its position offset by -2 in z. It is made
			// once and kept with this node, so it goes when the bracket is hidden or destroyed.
			if(mCross == null){
				mCross = (GameObject)Instantiate(CrossPrefab,_Player2.transform.position + new Vector3(0,0,-2.0f),CrossPrefab.transform.rotation);
				mCross.transform.parent = transform;
			}
			return;
		}else if(PlayerNumber==2){
			// Mirrors the case above, with the roles of the two feeders swapped.
			TournamentSectionObject player2 = _Player2.GetComponent<TournamentSectionObject>();
			
			if(player2){
				
				if(player2._ShowTrail){
					_ShowTrail = true;
					setLineArrayActive(LineSet1, false);
					setLineArrayActive(LineSet2, true);
				}
				
				if(!_TextureWillNotChange){
					gameObject.GetComponent<Renderer>().material = _Player2.GetComponent<Renderer>().material;
				}
			}
			if(mCross == null){
				mCross = (GameObject)Instantiate(CrossPrefab,_Player1.transform.position + new Vector3(0,0,-2.0f),CrossPrefab.transform.rotation);
				mCross.transform.parent = transform;
			}
		}
	}
}

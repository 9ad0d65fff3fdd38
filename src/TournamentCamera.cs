/*
 * On start, spawns the tournament prefab if one is set and gives its TournamentHandler this
 * camera's delegate.
 */
using UnityEngine;

public class TournamentCamera : MonoBehaviour {
	
	public GameObject 			TournamentGameObject;
	public TournamentDelegate	_TournamentDelegate;
	// Use this for initialization
	void Start () {
		if(TournamentGameObject != null){
			GameObject obj = (GameObject)Instantiate(TournamentGameObject);
			TournamentHandler handlerScr = obj.GetComponent<TournamentHandler>();
			handlerScr._delegate = _TournamentDelegate;
			
		}
	}
}

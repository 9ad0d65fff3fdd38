/*
 * Drives a mesh progress bar by scaling an anchor transform and the material's texture tiling to a
 * completion fraction. FixedUpdate applies the fraction on every physics step while easing
 * _Completion toward _dummyCompletion.
 */
using UnityEngine;

public class ProgrssbarScript : MonoBehaviour {
		
	public enum ProgressBarType
	{
		Horizontal		= 0, 
		Vertical		= 1
	}
	
	
	public Transform 		_AnchorObjectTransform;
	public ProgressBarType 	_Type;
	
	public float			_Completion;
	public float			_dummyCompletion;
	
    Vector2 mvTextureScale = new Vector2(1,1);
    Vector2 mvTextureOffset = new Vector2(0,0);
    Vector3 mvAnchorScale = new Vector3(1, 1, 1);
	
	void Start(){
        // A stored 75 gives 0.75. Both fields start equal, so nothing eases until _dummyCompletion
        // is changed.
        _dummyCompletion = _Completion = PlayerPrefs.GetInt("Dart_XP") / 100.0f;
		if(_AnchorObjectTransform == null){
			_AnchorObjectTransform = gameObject.transform;
		}
        
		
	}

	public void setCompletion (float completion) {
		switch(_Type){
			case ProgressBarType.Horizontal:
				mvTextureScale.x = completion;
                mvAnchorScale.x = completion;
				
				// At 0.25 the scale is 0.25 and the offset is 0.75, so u samples from 0.75 to 1.
				mvTextureOffset.x = 1.0f - completion;
				
				_AnchorObjectTransform.localScale = mvAnchorScale;
				
				GetComponent<Renderer>().material.mainTextureScale = mvTextureScale;			
				GetComponent<Renderer>().material.mainTextureOffset = mvTextureOffset;
				break;
				
			case ProgressBarType.Vertical:
				mvTextureScale.y = completion;
				mvAnchorScale.y = completion;
				
				mvTextureOffset.y = 0.0f;
				
				_AnchorObjectTransform.localScale = mvAnchorScale;
				
				GetComponent<Renderer>().material.mainTextureScale = mvTextureScale;			
				GetComponent<Renderer>().material.mainTextureOffset = mvTextureOffset;
				break;
				
			default:break;	
		}
	}
	void FixedUpdate ()
    {
        setCompletion(_Completion);
        // Steps at most 0.001 per call. The value applied trails the value just computed by one
        // step.
        _Completion = Mathf.MoveTowards(_Completion, _dummyCompletion,0.001f);
	}
}

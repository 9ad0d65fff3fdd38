/*
 * Draws an immediate-mode GUI progress bar whose screen placement and size come from the object's
 * transform, in the editor as well as in play. Start and Update turn the transform's position,
 * read as a fraction of the screen, into pixels, and turn the x scale into a pixel size. OnGUI
 * then draws the empty texture and, over it, the full texture clipped to progressValue of the
 * width.
 */
using UnityEngine;
[ExecuteInEditMode()]
public class ProgressBar : MonoBehaviour
{
    public GUIStyle progress_empty;
    public GUIStyle progress_full;
    public float progressValue;
	public Texture2D emptyTex;
	public Texture2D fullTex;
	Vector2 mSize;
	Vector2 pos = new Vector2(0,0),size = new Vector2(60,20);
	

    public float ScreenRatio = 0.001f;
    Vector3 virtualPos = Vector3.zero;
    Vector3 virtualSize = Vector2.zero;
    void Start ()
    {
        // Copies x into y and writes it back, so the transform is forced to a uniform scale.
        virtualSize = transform.localScale;
        virtualSize.y = virtualSize.x;
        transform.localScale = virtualSize;
        virtualPos = this.gameObject.transform.position;
     
        pos.x = virtualPos.x * Screen.width;
        // GUI y grows downward, so a transform y of 0.8 becomes 0.2 of the screen height from the
        // top.
        pos.y = (1 - virtualPos.y) * Screen.height;

        
        size = new Vector2(fullTex.width* virtualSize.x, fullTex.height * virtualSize.y);
        size.x *= Screen.width * ScreenRatio;
        size.y *= Screen.width * ScreenRatio;
    }
	void OnGUI () {
	
		// draw the background:
		GUI.BeginGroup (new Rect (pos.x - size.x/2.0f, pos.y- size.y / 2.0f, size.x, size.y));
        GUI.Box(new Rect(0, 0, size.x, size.y), emptyTex,progress_empty);
	
		// draw the filled-in part:
		GUI.BeginGroup (new Rect (0, 0, size.x * progressValue , size.y));
        GUI.Box(new Rect(0, 0, size.x, size.y), fullTex,progress_full);
		GUI.EndGroup ();
	
		GUI.EndGroup ();
	}
    void Update ()
    {
        virtualSize = transform.localScale;
        virtualSize.y = virtualSize.x;
        transform.localScale = virtualSize;
        virtualPos = this.gameObject.transform.position;

        pos.x = virtualPos.x * Screen.width;
        pos.y = (1 - virtualPos.y) * Screen.height;


        // Example: a 200 px texture, x scale 1, a 1000 px wide screen and ratio 0.001 give 200 * 1
        // * 1 = 200 px.
        size.x = fullTex.width * virtualSize.x * (Screen.width * ScreenRatio);
        size.y = fullTex.height * virtualSize.y * (Screen.width * ScreenRatio);
    }
    
}

using UnityEngine;

/// <summary>
/// Measures frame rate over windows of updateInterval seconds and stores it in fps.
/// </summary>
public class FPS : MonoBehaviour {
	
	private float lastInterval;
	private int frames=0;
	public float fps;
	public float updateInterval=0.5f;
	
	// Use this for initialization
	void Start () {
		
		switch(Application.platform)
		{
		
			//For Editor only
			case RuntimePlatform.WindowsEditor:
			
				QualitySettings.SetQualityLevel(3, true);
			break;
			
			case RuntimePlatform.Android:
			
				QualitySettings.SetQualityLevel(2, true);
			break;
			
		}
		
		// Cap the frame rate at 60
		Application.targetFrameRate = 60;
		//default to level 0 as it is already optimized on its own
		QualitySettings.SetQualityLevel(0, true);
		
		if(Application.platform==RuntimePlatform.IPhonePlayer)
		{
			Application.targetFrameRate=60;
		}
		
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}
 
    void OnGUI () {
    }
	
	// Update is called once per frame
	void Update () {
		++frames;
        // realtimeSinceStartup ignores Time.timeScale, so the count tracks real time.
        float timeNow = Time.realtimeSinceStartup;
        if( timeNow > lastInterval + updateInterval )
        {
			// Average over the window: 30 frames in 0.5 s gives fps 60.
			fps = frames / (timeNow - lastInterval);
			frames = 0;
			lastInterval = timeNow;
		}
	}
}

/*
 * Shows the saved "Dart_level" as two digit textures on the first two children of this transform,
 * refreshed in Awake and whenever updateLevel is called. Tens and units come from integer division
 * and remainder, so level 37 gives digits 3 and 7.
 */
using UnityEngine;

public class LevelIndicator : MonoBehaviour {
	
	public int valuToShow;
	public Texture[] ValueTextures;
	public int[] temp_array;
	public Texture[] texture_array;
	
	// Use this for initialization
	void Awake () {
		
		updateLevel();
	}
	
	public void updateLevel()
	{
		valuToShow=PlayerPrefs.GetInt("Dart_level");
		
		// Digit 0 falls to the default branch and uses ValueTextures[0]; a level of 100 makes the
		// tens value 10, which selects ValueTextures[10]. ValueTextures needs eleven entries, and
		// both arrays need two.
		temp_array[0]=valuToShow/10;
		temp_array[1]=valuToShow%10;
		
		for(int i=0;i<2;i++)
		{
			
			switch(temp_array[i])
			{
				case 1:texture_array[i]=ValueTextures[1];
				break;
				
				case 2:texture_array[i]=ValueTextures[2];
				break;
				
				case 3:texture_array[i]=ValueTextures[3];
				break;
				
				case 4:texture_array[i]=ValueTextures[4];
				break;
				
				case 5:texture_array[i]=ValueTextures[5];
				break;
				
				case 6:texture_array[i]=ValueTextures[6];
				break;
				
				case 7:texture_array[i]=ValueTextures[7];
				break;
				
				case 8:texture_array[i]=ValueTextures[8];
				break;
				
				case 9:texture_array[i]=ValueTextures[9];
				break;
				
				case 10:texture_array[i]=ValueTextures[10];
				break;
				
				default:texture_array[i]=ValueTextures[0];
				break;
			}
			
			transform.GetChild(i).transform.GetComponent<Renderer>().material.mainTexture=texture_array[i];
		}
	}
	
}

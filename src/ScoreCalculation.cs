/*
 * Turns a board region name such as "T_20" into points. The part before '_' picks the multiplier
 * and the part after is the base number, so "T_20" gives 60 with mul_factor 3. Results also stay
 * in the static fields, and an unknown prefix returns the previous call's scoreValue.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreCalculation : MonoBehaviour {
	
	private static Dictionary<string,int>mydic;
	public static int scoreValue;
	public static string[] tempValue;
	public static int score_single;
	public static int mul_factor;
	
	static public int ScoreValue(string score_transform)
	{
		string temp=score_transform;
		tempValue=temp.Split('_');
		
		// Parsed before the switch, so a name with no '_' or a part that is not a number throws
		// even for the "z" case.
		score_single=int.Parse(tempValue[1]);
		switch(tempValue[0])
		{
			
			case "z":scoreValue=0;score_single=0;mul_factor=0;
			break;
			
			case "S":scoreValue=int.Parse(tempValue[1]);mul_factor=1;
			break;
			
			case "D":scoreValue=2*int.Parse(tempValue[1]);mul_factor=2;
			break;
			
			case "T":scoreValue=3*int.Parse(tempValue[1]);mul_factor=3;
			break;
			
			case "Bull":scoreValue=int.Parse(tempValue[1]);mul_factor=1;
			break;
			
			case "Bull'sEye":scoreValue=2*int.Parse(tempValue[1]);mul_factor=2;
			break;
		}
		return scoreValue;
	}
	
}

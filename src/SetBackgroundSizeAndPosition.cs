/*
 * Places a background by its GameObject name in Start. Each listed name gets a box
 * Screen.height/3.5 wide and Screen.height/9 tall; the left column ends at the screen center and
 * the right column starts there, on rows at 13, 25 or 37 percent of the height. At 700 px high
 * that is 200 by about 78 px, with rows at 91, 175 and 259. Names not listed keep their inset.
 */
using UnityEngine;

public class SetBackgroundSizeAndPosition : MonoBehaviour {


	// Use this for initialization
	public virtual void Start () {
		
		if(gameObject.name == "Distance_background" || gameObject.name == "Killed_background")
		{
			GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2 - Screen.height/3.5f, Screen.height*0.37f, Screen.height/3.5f, Screen.height/9);
		}
		else if(gameObject.name == "Speed_background")
		{
			GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2 - Screen.height/3.5f, Screen.height*0.25f, Screen.height/3.5f, Screen.height/9);
		}
		else if(gameObject.name == "DailyBonus_background" || gameObject.name == "OppoTime_background")
		{
			// Shifted 2 px right of the other left-column boxes.
			GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2 - Screen.height/3.5f + 2, Screen.height*0.13f, Screen.height/3.5f, Screen.height/9);
		}
		else if(gameObject.name == "TimeTrial_background")
		{
			GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2, Screen.height*0.13f, Screen.height/3.5f, Screen.height/9);
		}
		else if(gameObject.name == "Score_background")
		{
			GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2, Screen.height*0.25f, Screen.height/3.5f, Screen.height/9);
		}
	}

}

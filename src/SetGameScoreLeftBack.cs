/*
 * Positions a left-hand score background and shows it only outside Endless mode, hiding it again
 * once the player car's time trial has ended.
 */
using UnityEngine;
using System;

[Serializable]
public class SetGameScoreLeftBack : MonoBehaviour {
	public  CarControl_MyScript   carControlScript;
	private bool      timetrial                   ;
	public virtual     void Start (){
		// At 1280x720 the inset is (0, 560, about 366, 90).
		GetComponent<GUITexture>().pixelInset = new Rect(0, Screen.height - Screen.height/4.5f, Screen.width / 3.5f,(Screen.height/8));  
		string gamemode              = PlayerPrefs.GetString("GameMode","Endless");
		GameObject player            = GameObject.FindGameObjectWithTag("Car");
   		if(gamemode == "Endless")
		{
			GetComponent<GUITexture>().enabled = false;
			timetrial = false;
		}
		else
		{
			GetComponent<GUITexture>().enabled = true;
			timetrial = true;
			carControlScript      = (CarControl_MyScript)player.GetComponent("CarControl_MyScript");     
		}


	}
	public virtual     void Update (){
		// The timetrial check comes first, so carControlScript is never dereferenced in Endless
		// mode, where it is not looked up.
		if(timetrial && carControlScript.timeTrailEnded)
			GetComponent<GUITexture>().enabled = false;
	}
	public virtual   void Main (){}
}

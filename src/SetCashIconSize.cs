/*
 * Sizes a GUITexture icon as a square in Start: 4 percent of screen height, or 6 percent for the
 * two named icons, centered vertically on its position.
 */
using UnityEngine;

public class SetCashIconSize : MonoBehaviour {


	// Use this for initialization
	public virtual void Start () 	
	{
		float size = Screen.height * 0.04f;
		
		if(gameObject.name == "TotalInGameCashIcon" || gameObject.name == "ChallengeCashIcon")
			size = Screen.height * 0.06f;
		
		GetComponent<GUITexture>().pixelInset = new Rect(0, -size/2, size, size);
	}

}

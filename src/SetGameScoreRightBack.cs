/*
 * Recomputes the right-hand score background's inset every frame, so it follows screen size
 * changes; its width is screen width over 3.5.
 */
using UnityEngine;
using System;

[Serializable]
public class SetGameScoreRightBack : MonoBehaviour {
	public virtual     void Update (){
		GetComponent<GUITexture>().pixelInset = new Rect(Screen.width - Screen.width / 3.5f,(0.68f * Screen.height) ,Screen.width / 3.5f,(0.225f * Screen.height)); 
	}
	public virtual   void Main (){}
}

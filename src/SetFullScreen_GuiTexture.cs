/*
 * Stretches this object's GUITexture over the whole screen, centred on the transform's position.
 */
using UnityEngine;
using System;
[Serializable]
public class SetFullScreen_GuiTexture : MonoBehaviour {
	public virtual void  Start (){
		GetComponent<GUITexture>().pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);	
	}
	public virtual void  Main (){}
}

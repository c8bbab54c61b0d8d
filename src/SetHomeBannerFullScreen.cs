/*
 * Sets this GUITexture's inset to half the screen in each dimension, starting at the transform's
 * position.
 */
using UnityEngine;
using System;

[Serializable]
public class SetHomeBannerFullScreen : MonoBehaviour {
	public virtual void  Start (){
		GetComponent<GUITexture>().pixelInset = new Rect( 0, 0 , Screen.width /2 , Screen.height /2 );	
	}
	public virtual void  Main (){}
}

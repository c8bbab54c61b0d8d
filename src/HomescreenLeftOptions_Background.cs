/*
 * Sizes this GUITexture as a bar 5% of screen width wide and 45% of screen height tall.
 */
using UnityEngine;
using System;

[System.Serializable]
public class HomescreenLeftOptions_Background : MonoBehaviour {
    public virtual void Start() {
		GetComponent<GUITexture>().pixelInset = new Rect (-Screen.width/2,-(2*Screen.height/9),Screen.width*0.05f,Screen.height*0.45f);
	}
}

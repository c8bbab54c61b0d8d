/*
 * Sizes this GUITexture as a strip 0.2 screen widths wide and 0.05 widths tall, for example 384 by
 * 96 at 1920.
 */
using UnityEngine;
using System;

[System.Serializable]
public class HomescreenBottomOptions_Background : MonoBehaviour {
    public virtual void Start() {
		GetComponent<GUITexture>().pixelInset = new Rect (-Screen.width*0.1f,-Screen.height/2,Screen.width*0.2f,Screen.width*0.05f);
	}
}

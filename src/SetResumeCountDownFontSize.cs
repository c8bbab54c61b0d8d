/*
 * Sets the resume countdown text's font size to 8% of screen width.
 */
using UnityEngine;
using System;

[Serializable]
public class SetResumeCountDownFontSize : MonoBehaviour {
	public virtual     void Start (){
		GetComponent<GUIText>().fontSize = (int)(0.08f *Screen.width);
	}
	public virtual void  Main (){}
}

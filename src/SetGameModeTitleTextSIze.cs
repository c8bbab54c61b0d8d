/*
 * Sets this object's GUIText font size to 4% of screen width in Start.
 */
using UnityEngine;
using System;

[Serializable]
public class SetGameModeTitleTextSIze : MonoBehaviour {
	public virtual     void Start (){
		GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.04f );
	}
	public virtual    void Main (){}
}

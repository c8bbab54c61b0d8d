/*
 * Sets this GUIText's font size to 5.5% of screen width; 1280 wide gives 70.
 */
using UnityEngine;
using System;

[Serializable]
public class SetSubTitleFontSize : MonoBehaviour {
	public virtual  void Start (){
		GetComponent<GUIText>().fontSize = (int)(0.055f * Screen.width);  
	}
	public virtual  void Main (){}
}

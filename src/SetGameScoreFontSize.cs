/*
 * Sizes this GUIText to 3% of screen height. For two objects picked by exact name, it also writes
 * a localized label with a zero starting value on the second line.
 */
using UnityEngine;
using System;

[Serializable]
public class SetGameScoreFontSize : MonoBehaviour {
	public virtual    void Start (){
		GetComponent<GUIText>().fontSize = (int)(0.03f * Screen.height);
		if(gameObject.name == "DailyBonus_Cash")
			GetComponent<GUIText>().text = Language.Get("SPEED_CASH") + "\n0";
		else if(gameObject.name == "Oppositedirection_time")
			GetComponent<GUIText>().text = Language.Get("OPPOSITE_TIME") + "\n0.0";
	}
	public virtual    void Main (){}
}

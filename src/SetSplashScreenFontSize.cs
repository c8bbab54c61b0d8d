/*
 * Fades the splash text in and then out, one alpha step per frame, and loads the HomeScreen scene
 * when the fade-out ends. alphafull records which half of the fade is running. alphavalue holds
 * the current alpha and is not reset in Start, so it begins from its serialized value.
 */
using UnityEngine;
using System;

[Serializable]
public class SetSplashScreenFontSize : MonoBehaviour {
	public  bool  alphafull      ;
	public  float alphavalue     ;
	public virtual     void Start (){
		Color color                                                 = GetComponent<GUIText>().color                                       ;
		// Start makes the text invisible before the first Update begins raising alpha.
		color.a      = 0                                                                                                   ;
		GetComponent<GUIText>().color                               = color                                               ;
		GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.05f)                                                    ;
	}
	public virtual      void Update (){
		if(alphafull){
			// Steps of 0.01 per frame make each half last about 100 frames, so its duration
			// depends on frame rate.
			alphavalue -= 0.01f                                                                                                 ;
			Color color         = GetComponent<GUIText>().color                                                                 ;
			color.a = alphavalue                                                                                                ;
			GetComponent<GUIText>().color = color                                                                               ;
		}else{
			alphavalue += 0.01f                                                                                                 ;
			Color color         = GetComponent<GUIText>().color                                                                 ;
			color.a = alphavalue                                                                                                ;
			GetComponent<GUIText>().color = color                                                                               ;

		}
		if(alphavalue >= 1){
			alphafull = true;
		}else if(alphafull && alphavalue <= 0 ){  
			startGame();
		}
	}
	public virtual    void startGame (){
		Application.LoadLevel("HomeScreen")                                                                                     ;
	}

	public virtual    void Main (){}
}

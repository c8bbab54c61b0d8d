/*
 * Sets font sizes, localized labels and button background sizes for the in-game pause menu and its
 * sound and music options, once in Start. Labels scale with screen height or width, and all five
 * button backgrounds share one inset derived from the screen. The restart button's background is
 * swapped to disbledTexture when the DailyBonus preference is 1.
 */
using UnityEngine;
using System;

[Serializable]
public class SetFontSizeAndTextPlayGame : MonoBehaviour {
	public  GameObject resume_text		;
	public  GameObject restart_text			;
	public  GameObject options_text	;  
	public  GameObject quit_text			;
	public  GameObject resume_back		;
	public  GameObject restart_back			;
	public  GameObject options_back	;  
	public  GameObject quit_back			;
	public  GameObject soundtext			;
	public  GameObject musictext			;
	public  GameObject resume_options_text;
	public  GameObject resume_options_back;
	public  GameObject opponentCar_text;		
	public  Texture    disbledTexture       ;
	public virtual     void Start (){
		// Sound and music labels use 3% of screen height, so 720 high gives 21; the opponent-car
		// label uses 6%, giving 43.
		soundtext.GetComponent<GUIText>().fontSize                    =  (int)(0.03f* Screen.height )          ;                
		musictext.GetComponent<GUIText>().fontSize                    =  (int)(0.03f* Screen.height )          ;                
		opponentCar_text.GetComponent<GUIText>().fontSize = (int)(0.06f * Screen.height);      
		soundtext.GetComponent<GUIText>().text                        =  Language.Get("SOUND") ;
		musictext.GetComponent<GUIText>().text                        =  Language.Get("MUSIC") ;
		
		// Menu labels scale with width: 1280 wide gives 28.8, truncated to 28 by each cast.
		float fontSize                                  = Screen.width * 0.0225f                                       ;
		resume_text.GetComponent<GUIText>().fontSize    = (int)fontSize                                                  ;
		restart_text.GetComponent<GUIText>().fontSize      = (int)fontSize                                                  ;
		options_text.GetComponent<GUIText>().fontSize   = (int)fontSize                                                  ;
		quit_text.GetComponent<GUIText>().fontSize      = (int)fontSize                                                  ;
		resume_options_text.GetComponent<GUIText>().fontSize = (int)fontSize                                             ;
		
		resume_text.GetComponent<GUIText>().text        = Language.Get("RESUME"      )                                   ;
		restart_text.GetComponent<GUIText>().text          = Language.Get("RESTART"        )                                   ;
		options_text.GetComponent<GUIText>().text       = Language.Get("OPTIONS"     )                                   ;
		quit_text.GetComponent<GUIText>().text          = Language.Get("QUIT"        )                                   ;
		resume_options_text.GetComponent<GUIText>().text                                = Language.Get("RESUME"   );
		// Only the texture of the restart background changes; its label text and size are still
		// set as for the other buttons.
		if(PlayerPrefs.GetInt("DailyBonus", 0) == 1)
			restart_back.GetComponent<GUITexture>().texture = disbledTexture;
		// These are integer divisions: 1280x720 gives 213 by 60, so each background inset is 213
		// wide and 1.1*60 = 66 high.
		int backwidth                                   = Screen.width / 6                                             ;
		int backheight                                  = Screen.height / 12                                           ;
		
		// An inset x and y of 0 puts each background's lower-left corner at its object's position.
		resume_back.GetComponent<GUITexture>().pixelInset        = new Rect( 0,0, backwidth,  1.1f*backheight)          ;
		restart_back.GetComponent<GUITexture>().pixelInset       = new Rect( 0,0, backwidth,  1.1f*backheight)          ;
		options_back.GetComponent<GUITexture>().pixelInset       = new Rect( 0,0, backwidth,  1.1f*backheight)          ;
		quit_back.GetComponent<GUITexture>().pixelInset          = new Rect( 0,0, backwidth,  1.1f*backheight) ;            
		resume_options_back.GetComponent<GUITexture>().pixelInset = new Rect( 0,0, backwidth,  1.1f*backheight) ;            

	}
	public virtual    void Main (){}
}

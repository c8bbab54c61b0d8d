/*
 * Sizes and localizes the select-location screen in Start. The title and toast labels use a large
 * font tied to screen width, and the three price labels use a smaller font tied to screen height.
 * Each cash icon is a square sized from screen height. Texts come from Language.Get keys, with
 * each location's price written in as a fixed number after the localized word.
 */
using UnityEngine;
using System;

[Serializable]
public class SetFontSizeAndCashIconSizeOfSelectLocation : MonoBehaviour {
	public  float  font_smallsize;
	public  float  cashicon_size;
	public  float  font_largesize;
	public  GameObject desertPriceText;
	public  GameObject desertCashIcon;
	public  GameObject snowPriceText;
	public  GameObject snowCashIcon;
	public  GameObject nightPriceText;
	public  GameObject nightCashIcon;
	public  GameObject toastMessage;
	public  GameObject titleText;
	public virtual     void Start (){
		font_smallsize                          = 0.03f * Screen.height                                        ;
		cashicon_size                           = Screen.height * 0.04f                                        ;
		// Example: width 1280 gives 51.2, applied as 51; the small font at height 720 is 21.6,
		// applied as 21.
		font_largesize                          = Screen.width * 0.04f;
		toastMessage.GetComponent<GUIText>().fontSize     = (int)font_largesize                                          ;
		titleText.GetComponent<GUIText>().fontSize        = (int)font_largesize                                          ;
		desertPriceText.GetComponent<GUIText>().fontSize  = (int)font_smallsize                                          ;
		// A y of minus half the edge centres each icon vertically on its object's position.
		desertCashIcon.GetComponent<GUITexture>().pixelInset = new Rect(0f,-cashicon_size/2,cashicon_size,cashicon_size) ;
		snowPriceText.GetComponent<GUIText>().fontSize    = (int)font_smallsize                                          ;
		snowCashIcon.GetComponent<GUITexture>().pixelInset = new Rect(0f,-cashicon_size/2,cashicon_size,cashicon_size) ;
		nightPriceText.GetComponent<GUIText>().fontSize   = (int)font_smallsize                                          ;
		nightCashIcon.GetComponent<GUITexture>().pixelInset = new Rect(0f,-cashicon_size/2,cashicon_size,cashicon_size) ;

		toastMessage.GetComponent<GUIText>().text         = Language.Get("INSUFFICIENT_CASH" )                           ;
		titleText.GetComponent<GUIText>().text            = Language.Get("SELECT_LOCATION"   )                           ;
		// The displayed prices are literals here, so changing a location's cost means editing
		// these strings as well.
		desertPriceText.GetComponent<GUIText>().text      = Language.Get("PRICE"            )   + ": 10000"              ;
		snowPriceText.GetComponent<GUIText>().text        = Language.Get("PRICE"            )   + ": 20000"              ;
		nightPriceText.GetComponent<GUIText>().text       = Language.Get("PRICE"            )   + ": 40000" ;

	}
	public virtual      void Main (){}
}

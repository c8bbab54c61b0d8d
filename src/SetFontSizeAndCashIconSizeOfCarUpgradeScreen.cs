/*
 * Sizes the car upgrade screen's GUIText labels and GUITexture icons and bars from the current
 * screen resolution, once, in Start. Font sizes and the cash icon edge are computed as fractions
 * of Screen.width or Screen.height and stored in the public fields. They are then truncated to int
 * for GUIText.fontSize. Every referenced GameObject must be assigned in the inspector and carry
 * the matching GUIText or GUITexture component before Start runs.
 */
using UnityEngine;
using System ;

[Serializable]
public class SetFontSizeAndCashIconSizeOfCarUpgradeScreen : MonoBehaviour {
	public  float font_smallsize;
	public  float font_normalsize;
	public  float font_propsize;
	public  float cashicon_size;
	public  GameObject sellingPriceText;
	public  GameObject sellingPriceCashIcon;
	public  GameObject buyingPriceText;
	public  GameObject buyingPriceCashIcon;
	public  GameObject totalTextText;
	public  GameObject toalCashIcon;
	public  GameObject accleration_text;
	public  GameObject speed_text;
	public  GameObject handling_text;
	public  GameObject brake_text;
	public  GameObject accleration_prop_back;
	public  GameObject speed_prop_back;
	public  GameObject handling_prop_back;
	public  GameObject brake_prop_back;
	public  bool       sceneLoaded    ;
	public virtual    void Start (){
		// Example at 1280x720: font_normalsize is 0.018*1280 = 23.04, applied as 23, and
		// cashicon_size is 0.04*720 = 28.8.
		font_smallsize                                         = 0.03f * Screen.height                                        ;
		font_normalsize                                        = 0.018f* Screen.width                                         ;
		// 3*Screen.width/140 is integer division done before the float assignment, so at width
		// 1280, 3840/140 gives 27, not 27.43.
		font_propsize                                          = 3*Screen.width / 140                                         ;
		cashicon_size                                          = Screen.height * 0.04f                                        ;
		
		accleration_text.GetComponent<GUIText>().fontSize      = (int)font_normalsize                                         ;
		speed_text.GetComponent<GUIText>().fontSize            = (int)font_normalsize                                         ;
		handling_text.GetComponent<GUIText>().fontSize         = (int)font_normalsize                                         ;
		brake_text.GetComponent<GUIText>().fontSize            = (int)font_normalsize                                         ;
		sellingPriceText.GetComponent<GUIText>().fontSize      = (int)font_normalsize                                         ;
		// The negative half-edge y offset centres the square icon vertically on the object's
		// position; at 720 high the inset is (0, -14.4, 28.8, 28.8).
		sellingPriceCashIcon.GetComponent<GUITexture>().pixelInset = new Rect(0f,-cashicon_size/2,cashicon_size,cashicon_size) ;
		totalTextText.GetComponent<GUIText>().fontSize         = (int)font_normalsize                                         ;
		toalCashIcon.GetComponent<GUITexture>().pixelInset     = new Rect(0f,-cashicon_size/2,cashicon_size,cashicon_size) ;
		buyingPriceText.GetComponent<GUIText>().fontSize       = (int)font_normalsize                                         ;
		buyingPriceCashIcon.GetComponent<GUITexture>().pixelInset  = new Rect( 0f  , -cashicon_size/2,cashicon_size,cashicon_size) ;
		
		// Screen.width / 4 is integer division, so width 1366 gives 341; barHeight is then 341/14
		// ≈ 24.36, giving each bar a 14:1 ratio.
		float barWidth				                                                              = Screen.width / 4             ;
		float barHeight				                                                              = barWidth / 14                ;
		Rect barInset			                                                                  = new Rect(0,0,barWidth,   barHeight) ;
		accleration_prop_back.GetComponent<GUITexture>().pixelInset= barInset ;
		speed_prop_back.GetComponent<GUITexture>().pixelInset      = barInset ;
		handling_prop_back.GetComponent<GUITexture>().pixelInset   = barInset ;
		brake_prop_back.GetComponent<GUITexture>().pixelInset      = barInset ;
	}
	public virtual    void Main (){}
}

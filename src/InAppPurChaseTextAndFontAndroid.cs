/*
 * Fills in the labels of a purchase screen at Start. Eight title TextMeshes get localized cash
 * amounts or item names, and eight button TextMeshes get the localized BUY word plus a fixed
 * price. The back button's text and backing are sized the same way as the home screen buttons.
 * Amounts and prices are literal strings, so changing a pack means editing both Start and
 * setButtonTextSize. Every referenced object must carry the matching TextMesh, GUIText or
 * GUITexture, or the text assignment throws a NullReferenceException.
 */
using UnityEngine;
using System;

[System.Serializable]
public class InAppPurChaseTextAndFontAndroid : MonoBehaviour {
	/// <summary>
	/// Title and button-text objects for the six cash packs, paired by name with the amounts and
	/// prices set below.
	/// </summary>
	public GameObject twentyfive_title;
	public GameObject twentyfive_btn_text;

	public GameObject fifty_title;
	public GameObject fifty_btn_text;
	
	public GameObject hundred_title;
	public GameObject hundred_btn_text;
	
	public GameObject two_hundred_title;
	public GameObject two_hundred_btn_text;
	
	public GameObject four_hundred_title;
	public GameObject four_hundred_btn_text;
	
	public GameObject eight_hundred_title;
	public GameObject eight_hundred_btn_text;

    // non pack items
	public GameObject removeads_title;
	public GameObject removeads_hundred_btn_text;
	
	public GameObject doublecash_title;
	public GameObject doublecash_btn_text;


    // const items
	public GameObject note;
	public GameObject back_text;
	public GameObject back_back;

    // changing texts
	public GameObject one;
	public GameObject two;
	public GameObject three;
	public GameObject four;
	public GameObject five;
	public GameObject six;
	public GameObject seven;
	public GameObject eight;
    public virtual void Start() {
		

			// The titles are matched to amounts by position: 25000 first, then 50000, with the
			// amount doubling for each pack up to 800000.
			TextMesh twenty5_title=(TextMesh) twentyfive_title.GetComponent(typeof(TextMesh));
			TextMesh fifty_title_1=(TextMesh) fifty_title.GetComponent(typeof(TextMesh));
			TextMesh hundred_title_1=(TextMesh) hundred_title.GetComponent(typeof(TextMesh));
			TextMesh two_hundred_title_1=(TextMesh) two_hundred_title.GetComponent(typeof(TextMesh));
			TextMesh four_hundred_title_1=(TextMesh) four_hundred_title.GetComponent(typeof(TextMesh));
			TextMesh eight_hundred_title_1=(TextMesh) eight_hundred_title.GetComponent(typeof(TextMesh));
			TextMesh removeads_title_1=(TextMesh) removeads_title.GetComponent(typeof(TextMesh));
			TextMesh doublecash_title_1=(TextMesh) doublecash_title.GetComponent(typeof(TextMesh));

			twenty5_title.text=Language.Get("CASH") + ": " + "25000";
			fifty_title_1.text=Language.Get("CASH") + ": " + "50000";
			hundred_title_1.text=Language.Get("CASH") + ": " + "100000";
			two_hundred_title_1.text=Language.Get("CASH") + ": " + "200000";
			four_hundred_title_1.text=Language.Get("CASH") + ": " + "400000";
			eight_hundred_title_1.text=Language.Get("CASH") + ": " + "800000";
			// Joined without spaces, so the label reads as the translated text followed directly
			// by +10000.
			removeads_title_1.text=Language.Get("REMOVE_ADS")+"+"+"10000";
			doublecash_title_1.text=Language.Get("DOUBLE_CASH");
			
			setButtonTextSize();
			setBackButtonPosition();
			
		}

	
	/// <summary>
	/// Uses the home screen button sizing: at 1920x1080, the backing is 320 by 99 pixels and the
	/// font size is 43.
	/// </summary>
	public virtual void setBackButtonPosition (){
		int widthArc=(Screen.width/6);
		int heightArc=(Screen.height/12);
		back_text.GetComponent<GUIText>().fontSize=(int) (Screen.width*0.0225f);
		back_text.GetComponent<GUIText>().text=Language.Get("BACK");
		back_back.GetComponent<GUITexture>().pixelInset = new Rect (0,0,widthArc,1.1f*heightArc);		
	}
	
	
	
	/// <summary>
	/// Sets only label text, not sizes. Each button shows the localized BUY word, a space and a
	/// fixed dollar price, from 0.99$ for the smallest pack to 9.99$ for the largest. Remove-ads
	/// costs 0.99$ and double cash 1.99$.
	/// </summary>
	public virtual void setButtonTextSize (){
		TextMesh twenty5_btn_text_1=(TextMesh) twentyfive_btn_text.GetComponent(typeof(TextMesh));
		twenty5_btn_text_1.text=Language.Get("BUY") +" "+ "0.99$";
		TextMesh fifty_btn_text_1=(TextMesh) fifty_btn_text.GetComponent(typeof(TextMesh));
		fifty_btn_text_1.text=Language.Get("BUY") +" "+ "1.99$";
		TextMesh hundred_btn_text_1=(TextMesh) hundred_btn_text.GetComponent(typeof(TextMesh));
		hundred_btn_text_1.text=Language.Get("BUY") +" "+ "3.99$";
		TextMesh two_hundred_btn_text_1=(TextMesh) two_hundred_btn_text.GetComponent(typeof(TextMesh));
		two_hundred_btn_text_1.text=Language.Get("BUY") +" "+ "5.99$";
		TextMesh four_hundred_btn_text_1=(TextMesh) four_hundred_btn_text.GetComponent(typeof(TextMesh));
		four_hundred_btn_text_1.text=Language.Get("BUY") +" "+ "7.99$";
		TextMesh eight_hundred_btn_text_1=(TextMesh) eight_hundred_btn_text.GetComponent(typeof(TextMesh));
		eight_hundred_btn_text_1.text=Language.Get("BUY") +" "+ "9.99$";
		TextMesh removeads_btn_text_1=(TextMesh) removeads_hundred_btn_text.GetComponent(typeof(TextMesh));
		removeads_btn_text_1.text=Language.Get("BUY") +" "+ "0.99$";
		TextMesh doublecash_btn_text_1=(TextMesh) doublecash_btn_text.GetComponent(typeof(TextMesh));
		doublecash_btn_text_1.text=Language.Get("BUY") +" "+ "1.99$";
	}
	
    public virtual void Update() {
		
	}
}

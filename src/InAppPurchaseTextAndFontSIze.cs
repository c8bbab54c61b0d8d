/*
 * Sets up the in-app purchase screen once at start. It reads the ShowAds and DoubleCash
 * preferences, then fills the screen's GUIText labels with localized text and font sizes scaled
 * from the screen width. The two helper methods then size the buy buttons and the back button.
 * Last, it hides offers or the note according to the two flags, so the flags must be read before
 * that step. Every referenced object must be assigned, with a GUIText on labels and a GUITexture
 * on button backgrounds.
 */
using UnityEngine;

[System.Serializable]
public class InAppPurchaseTextAndFontSIze : MonoBehaviour {

	public GameObject title;

	public GameObject restore_title;
	public GameObject restore_btn_text;
	public GameObject restore_btn_back;

	public GameObject twentyfive_title;
	public GameObject twentyfive_btn_text;
	public GameObject twentyfive_btn_back;

	public GameObject fifty_title;
	public GameObject fifty_btn_text;
	public GameObject fifty_btn_back;

	public GameObject hundred_title;
	public GameObject hundred_btn_text;
	public GameObject hundred_btn_back;

	public GameObject two_hundred_title;
	public GameObject two_hundred_btn_text;
	public GameObject two_hundred_btn_back;

	public GameObject four_hundred_title;
	public GameObject four_hundred_btn_text;
	public GameObject four_hundred_btn_back;

	public GameObject eight_hundred_title;
	public GameObject eight_hundred_btn_text;
	public GameObject eight_hundred_btn_back;

	public GameObject removeads_title;
	public GameObject removeads_hundred_btn_text;
	public GameObject removeads_hundred_btn_back;

	public GameObject doublecash_title;
	public GameObject doublecash_hundred_btn_text;
	public GameObject doublecash_hundred_btn_back;


	public GameObject note;

	public GameObject back_text;
	public GameObject back_back;

	/// <summary>
	/// The flags are held as text and later compared with the exact strings "true" and "false".
	/// Start overwrites these defaults with the stored preferences.
	/// </summary>
	public string showads = "true";
	public string doublecash = "false";

	public GameObject ads_Obj;
	public GameObject doublecash_Obj;

	void Start () {
		showads = PlayerPrefs.GetString("ShowAds", "true");
		doublecash = PlayerPrefs.GetString("DoubleCash", "false");

		title.GetComponent<GUIText>().text = Language.Get("IN_APP_PURCHASE");
		// Worked example: at 1280 px wide, 1280*0.03 = 38.4, and the int cast truncates it to 38.
		title.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.03);
		
		// All nine offer titles share one size; at 1280 px wide, 1280*0.019 = 24.32, which
		// truncates to 24.
		int txt_fontsize = (int)(Screen.width*0.019);
		restore_title.GetComponent<GUIText>().fontSize = txt_fontsize;
		twentyfive_title.GetComponent<GUIText>().fontSize = txt_fontsize;
		fifty_title.GetComponent<GUIText>().fontSize = txt_fontsize;
		hundred_title.GetComponent<GUIText>().fontSize = txt_fontsize;
		two_hundred_title.GetComponent<GUIText>().fontSize = txt_fontsize;
		four_hundred_title.GetComponent<GUIText>().fontSize = txt_fontsize;
		eight_hundred_title.GetComponent<GUIText>().fontSize = txt_fontsize;
		removeads_title.GetComponent<GUIText>().fontSize = txt_fontsize;
		doublecash_title.GetComponent<GUIText>().fontSize = txt_fontsize;

		restore_title.GetComponent<GUIText>().text = Language.Get("RESTORE_PURCHASES");

		// Only the word before the colon is localized; the cash amount is appended as fixed text.
		twentyfive_title.GetComponent<GUIText>().text = Language.Get("CASH") + ": 25000";
		fifty_title.GetComponent<GUIText>().text = Language.Get("CASH") + ": 50000";
		hundred_title.GetComponent<GUIText>().text = Language.Get("CASH") + ": 100000";
		two_hundred_title.GetComponent<GUIText>().text = Language.Get("CASH") + ": 200000";
		four_hundred_title.GetComponent<GUIText>().text = Language.Get("CASH") + ": 400000";
		eight_hundred_title.GetComponent<GUIText>().text = Language.Get("CASH") + ": 800000";

		removeads_title.GetComponent<GUIText>().text = Language.Get("REMOVE_ADS") + " + 10000";
		doublecash_title.GetComponent<GUIText>().text = Language.Get("DOUBLE_CASH") + " + 10000";
		
		setButtonTextSizeAndPosition();
		setBackButtonPosition();

		note.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.0155);
		string noteString = Language.Get("IOS_NOTES");
		// A line break goes in after every "restored" in the localized note; a translation without
		// that word stays on one line.
		noteString = noteString.Replace("restored","restored\n");
		note.GetComponent<GUIText>().text = noteString;


		// Any stored value other than exactly "false" leaves the ads offer visible.
		if(showads == "false"){
			ads_Obj.gameObject.SetActive(false);
		}
		if(doublecash == "true"){
			doublecash_Obj.gameObject.SetActive(false);
		}

		// The note is hidden only when ShowAds is not "true" and DoubleCash is not "false". For
		// example, "false" and "true" hide it, while either flag at its default keeps it shown.
		if((showads == "true" || doublecash == "false"))
			note.gameObject.SetActive(true);
		else
			note.gameObject.SetActive(false);

	}
	
	/// <summary>
	/// The width is a sixth of the screen width and the height is 1.1 times a twelfth of the
	/// height, both from integer division. At 1280x720 the width is 213, the base height is 60, and
	/// the inset is 213 by 66 from origin 0,0.
	/// </summary>
	public virtual void setBackButtonPosition() {
		int width=(Screen.width/6);
		int height=Screen.height/12;
		back_text.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.0225);
		back_text.GetComponent<GUIText>().text = Language.Get("BACK");
		back_back.GetComponent<GUITexture>().pixelInset=new Rect(0,0,width,(1.1f*height));
		
	}
	
	/// <summary>
	/// Each of the nine buttons gets the same font size, 1.75% of the width. Each background is 0.8
	/// of a sixth of the width by 0.8 of a twelfth of the height. At 1280x720 that gives 170.4 by
	/// 48.
	/// </summary>
	public virtual void setButtonTextSizeAndPosition() {
		
		int width=(Screen.width/6);
		// The division is done on integers before conversion, so the fraction is lost: 1000/12
		// gives 83, not 83.33.
		float height=(Screen.height/12);

		twentyfive_btn_text.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.0175);
		// The price is fixed text; only the BUY word goes through Language.Get.
		twentyfive_btn_text.GetComponent<GUIText>().text=Language.Get("BUY")+" 0.99$";
		twentyfive_btn_back.GetComponent<GUITexture>().pixelInset=new Rect(0,0,(0.8f*width),(0.8f*height));

		fifty_btn_text.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.0175);
		fifty_btn_text.GetComponent<GUIText>().text = Language.Get("BUY")+" 1.99$";
		fifty_btn_back.GetComponent<GUITexture>().pixelInset=new Rect(0,0,(0.8f*width),(0.8f*height));

		hundred_btn_text.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.0175);
		hundred_btn_text.GetComponent<GUIText>().text = Language.Get("BUY")+" 3.99$";
		hundred_btn_back.GetComponent<GUITexture>().pixelInset=new Rect(0,0,(0.8f*width),(0.8f*height));

		two_hundred_btn_text.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.0175);
		two_hundred_btn_text.GetComponent<GUIText>().text=Language.Get("BUY")+" 5.99$";
		two_hundred_btn_back.GetComponent<GUITexture>().pixelInset=new Rect(0,0,(0.8f*width),(0.8f*height));

		four_hundred_btn_text.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.0175);
		four_hundred_btn_text.GetComponent<GUIText>().text = Language.Get("BUY")+" 7.99$";
		four_hundred_btn_back.GetComponent<GUITexture>().pixelInset=new Rect(0,0,(0.8f*width),(0.8f*height));

		eight_hundred_btn_text.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.0175);
		eight_hundred_btn_text.GetComponent<GUIText>().text = Language.Get("BUY")+" 9.99$";
		eight_hundred_btn_back.GetComponent<GUITexture>().pixelInset=new Rect(0,0,(0.8f*width),(0.8f*height));

		removeads_hundred_btn_text.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.0175);
		removeads_hundred_btn_text.GetComponent<GUIText>().text = Language.Get("BUY")+" 0.99$";
		removeads_hundred_btn_back.GetComponent<GUITexture>().pixelInset=new Rect(0,0,(0.8f*width),(0.8f*height));

		doublecash_hundred_btn_text.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.0175);
		doublecash_hundred_btn_text.GetComponent<GUIText>().text = Language.Get("BUY")+" 1.99$";
		doublecash_hundred_btn_back.GetComponent<GUITexture>().pixelInset=new Rect(0,0,(0.8f*width),(0.8f*height));

		restore_btn_text.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.0175);
		restore_btn_text.GetComponent<GUIText>().text = Language.Get("RESTORE");
		restore_btn_back.GetComponent<GUITexture>().pixelInset=new Rect(0,0,(0.8f*width),(0.8f*height));
	}
}

/*
 * Shows the result screen after a police chase and pays out cash. GetAndShowResult sets the
 * double-cash multiplier first, because both the payout and the button layout read it. It then
 * adds 250 coins per kill times the multiplier to the saved TotalCoins. OnGUI draws invisible
 * buttons for replay, menu and, without double cash, buying cash. Scene changes store a target
 * name under LoadLevel and then load the Loading scene.
 */
using UnityEngine;

[System.Serializable]
public class PoliceChase_Screen : MonoBehaviour {

	public GameObject gameover_totalgamecoins;
	public GameObject PoliceChaseStatus_titile;
	public GameObject PoliceChase_cash_GO;
	public GameObject PoliceChase_mess;
	public GameObject PoliceChase_cash;
	public GameObject PoliceChase_cash_text;
	public Texture empty_texture;
	public GameObject transparent_back;
	public GameObject menu_music;
	public int totalcoins;
	/// <summary>
	/// 1 normally and 2 with double cash. It stays 1 until GetAndShowResult runs, so the buy-cash
	/// button is drawn before that.
	/// </summary>
	private int doubleCashMutiplier = 1;
	public GameObject quit_text;
	public GameObject quit_back;
	public GameObject restart_text;
	public GameObject restart_back;
	public GameObject doublecash_text;
	public GameObject doublecash_back;
	public GameObject doublecash_GO;
	private string androidMode;
	
	public virtual void Start () {
		androidMode = PlayerPrefs.GetString("AndroidMode","Google");
		checkAndShowBuyCash();
	}
	public virtual void checkAndShowBuyCash () {
		// On Android in Amazon mode the double-cash offer object is hidden.
		if (Application.platform == RuntimePlatform.Android && androidMode == "Amazon") {
			doublecash_GO.SetActive(false);
		}
	}
	
	public virtual void GetAndShowResult (int killed) {
		setDoubleCashMultiplier();
		Instantiate(transparent_back,new Vector3(0,0,-10),Quaternion.identity);
		// Font sizes scale with screen height, so the labels keep their proportions across
		// resolutions.
		PoliceChaseStatus_titile.GetComponent<GUIText>().fontSize = (int)(Screen.height * 0.1f);
		PoliceChase_cash.GetComponent<GUIText>().fontSize = (int)(Screen.height * 0.07f);
		PoliceChase_cash_text.GetComponent<GUIText>().fontSize = (int)(Screen.height * 0.07f);
		totalcoins = PlayerPrefs.GetInt("TotalCoins" , 0);
		addCoinsToTotalCoins(killed);
		setQuitAndRestartPosition();
	}
	public virtual void setDoubleCashMultiplier () {
		// Any stored value other than "false" counts as owned double cash.
		if (PlayerPrefs.GetString("DoubleCash","false") == "false") {
			doubleCashMutiplier = 1;	
		} else {
			doubleCashMutiplier = 2;	
		}
	}
	public virtual void setQuitAndRestartPosition () {
		// The same width and height are used by OnGUI, so the drawn backgrounds match the
		// clickable areas.
		int width = Screen.width/6;
		int height = Screen.height/12;
		quit_text.GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.0225f);
		restart_text.GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.0225f);
		quit_text.GetComponent<GUIText>().text = Language.Get("QUIT");
		restart_text.GetComponent<GUIText>().text = Language.Get("RESTART");
		quit_back.GetComponent<GUITexture>().pixelInset = new Rect(0,0,width,1.1f*height);
		restart_back.GetComponent<GUITexture>().pixelInset = new Rect(0,0,width,1.1f*height);
		
		if (doubleCashMutiplier == 1 ) {
			doublecash_text.GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.015f);
			doublecash_text.GetComponent<GUIText>().text = getDoubleCashText();
			doublecash_back.GetComponent<GUITexture>().pixelInset = new Rect(0,0,width,0.8f*height);
		} else {
			doublecash_GO.gameObject.SetActive(false);
		}
	}
	public virtual string getDoubleCashText () {
		string doubleCashText = Language.Get("DOUBLE_CASH");
		// Each word goes on its own line to fit the narrow button.
		doubleCashText = doubleCashText.Replace(" ", "\n");
		return doubleCashText;
	}
	public virtual void addCoinsToTotalCoins (int killed) {
		// For example, 3 kills with double cash give 2 * 250 * 3 = 1500.
		int income = doubleCashMutiplier  *250 * killed;
		PoliceChase_cash_GO.SetActive(true);
		PoliceChase_cash.GetComponent<GUIText>().text = string.Empty + income;
		PoliceChaseStatus_titile.GetComponent<GUIText>().text = Language.Get("TIME_UP") + " !!!";
		PoliceChase_mess.GetComponent<GUIText>().text = "★★★ " + Language.Get("CASH_WON") + " ★★★";
		
		totalcoins = totalcoins + income;
		gameover_totalgamecoins.GetComponent<GUIText>().text = totalcoins+" ";
		// Saved straight away, so the payout persists even if the player leaves without pressing a
		// button.
		PlayerPrefs.SetInt("TotalCoins" , totalcoins);
	}
	public virtual void menuButtonClicked () {
		checkAndCreateMenuMusic();
		PlayerPrefs.SetString("LoadLevel","CarUpgrade");
		Application.LoadLevel("Loading");
	}
	public virtual void checkAndCreateMenuMusic () {
		if (PlayerPrefs.GetInt("GameMusic",1) == 1) {
			GameObject[] menusoundobject = GameObject.FindGameObjectsWithTag("MenuMusic");
			// Creates menu music only when none tagged MenuMusic exists, so returning to the menu
			// does not stack copies.
			if (menusoundobject.Length < 1) {
				Instantiate(menu_music,new Vector3(0,0,0),Quaternion.identity);
			}
		}
	}
	public virtual void buyCashClicked () {
		// Picks the billing scene by platform and store; on other platforms LoadLevel keeps its
		// previous value.
		if (Application.platform == RuntimePlatform.Android && androidMode == "Amazon") {
			PlayerPrefs.SetString("LoadLevel","AmazonBilling");
		} else if (Application.platform == RuntimePlatform.Android && androidMode == "Google") {
			PlayerPrefs.SetString("LoadLevel","BillingImplementationExample");
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			PlayerPrefs.SetString("LoadLevel","BillingExample_IOS");
		}
		Application.LoadLevel("Loading");
	}
	public virtual void OnGUI () {
		// The buttons are transparent with an empty texture, so only the GUIText and GUITexture
		// labels placed earlier are visible.
		GUI.backgroundColor = Color.clear;
		int buttonY = Screen.height - Screen.height/4;
		int width = Screen.width/6; 
		int height = Screen.height/12;
		// The menu button ends a quarter width left of centre, mirroring the replay button.
		float menuButtonX = Screen.width/2 - width - width/4;
		// Replay starts a quarter width right of centre; for example, at 1200 wide, width is 200
		// and replay sits at 650 while menu sits at 350.
		if (GUI.Button(new Rect(((Screen.width/2)+(width/4)), buttonY, width, height),empty_texture)) {
			PlayerPrefs.SetString("LoadLevel","PlayGame");
			Application.LoadLevel("Loading");
		}
		if (GUI.Button(new Rect(menuButtonX, buttonY, width, height),empty_texture)) {
			menuButtonClicked();
		}
		if (doubleCashMutiplier == 1) {
			// The buy-cash area is shifted a further 0.2 of the screen width right and raised by
			// 0.06 of the screen height.
			if (GUI.Button(new Rect(((Screen.width/2)+(width/4)) + (Screen.width * 0.2f), buttonY - (Screen.height * 0.06f), width, height * 0.8f),empty_texture)) {
				buyCashClicked();
			}
		}
	}
}

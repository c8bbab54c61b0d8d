/*
 * Shows the end-of-challenge result and pays out coins. GetAndShowResult is the entry point: it
 * reads the double-cash flag, records win or loss, sizes the texts to the screen, adds the prize
 * to the TotalCoins stored in PlayerPrefs and lays out the buttons. OnGUI draws invisible buttons
 * (clear background, empty texture) over the GUIText and GUITexture labels. These buttons start a
 * replay, return to the upgrade screen through the Loading scene, or open a store scene for buying
 * cash. A win also raises the stored Challenge_Level by one.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Challenge_ScoreBoard : MonoBehaviour
{
	public GameObject gameover_totalgamecoins;
	public GameObject challengeStatus_titile;
	public GameObject challenge_cash_GO;
	public GameObject challenge_mess;
	public GameObject challenge_cash;
	public GameObject challenge_cash_text;
	public Texture empty_texture;
	public GameObject transparent_back;
	public GameObject menu_music;
	public int totalcoins;

	/// <summary>
	/// Either 1 or 2; it stays 1 until GetAndShowResult calls setDoubleCashMultiplier.
	/// </summary>
	int doubleCashMutiplier=1;
	public bool challengeStatus;
	
	public GameObject quit_text;
	public GameObject quit_back;
	public GameObject restart_text;
	public GameObject restart_back;
	public GameObject doublecash_text;
	public GameObject doublecash_back;
	public GameObject doublecash_GO;
	
	string androidMode;
	
	public virtual void Start(){
		androidMode = PlayerPrefs.GetString("AndroidMode","Google");
		checkAndShowBuyCash();
	}
	

	/// <summary>
	/// On Android, one particular stored AndroidMode value hides the double-cash offer at start.
	/// </summary>
	public virtual void checkAndShowBuyCash(){
		if(Application.platform==RuntimePlatform.Android && androidMode=="Amazon")
			doublecash_GO.SetActive(false);
	}
	
	public virtual void GetAndShowResult (bool Status){
		setDoubleCashMultiplier();
		challengeStatus = Status;
		
		// A new backdrop is spawned on each call, so two calls stack two copies.
		Instantiate(transparent_back,new Vector3(0,0,-10), Quaternion.identity);
		
		challengeStatus_titile.GetComponent<GUIText>().fontSize = (int)(Screen.height*0.1f);
		challenge_cash.GetComponent<GUIText>().fontSize = (int)(Screen.height*0.07f);
		challenge_cash_text.GetComponent<GUIText>().fontSize = (int)(Screen.height*0.07f);
		
		totalcoins = PlayerPrefs.GetInt("TotalCoins",0);
		// totalcoins must be read before the prize is added, because addCoinsToTotalCoins writes
		// totalcoins plus the prize back.
		addCoinsToTotalCoins(challengeStatus);
		
		// This runs after challengeStatus is set, because the win layout depends on it.
		setQuitAndRestartPosition();
	}
	
	public virtual void setDoubleCashMultiplier(){
		// Any stored value other than "false", not only "true", doubles the prize.
		if(PlayerPrefs.GetString("DoubleCash","false")=="false")
			doubleCashMutiplier = 1;
		else
			doubleCashMutiplier = 2;		
	}
	
	public virtual void setQuitAndRestartPosition(){
		int itemWidth = Screen.width/6;
        int itemHeight = Screen.height/12;
        
        quit_text.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.0225f);
        restart_text.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.0225f);
        
        quit_text.GetComponent<GUIText>().text = Language.Get("QUIT");
        restart_text.GetComponent<GUIText>().text = Language.Get("RESTART");
        
        quit_back.GetComponent<GUITexture>().pixelInset = new Rect(0, 0,itemWidth, (1.1f)*itemHeight);
        restart_back.GetComponent<GUITexture>().pixelInset = new Rect(0, 0,itemWidth, (1.1f)*itemHeight);
        
        if(challengeStatus){
        	Vector3 tempPosition;
        	
        	tempPosition = quit_back.transform.localPosition;
        	// On a win only Quit remains, moved along x, and the restart label and back are
        	// hidden.
        	tempPosition.x = -65.58334f;
        	quit_back.transform.localPosition = tempPosition;
        	
        	tempPosition = quit_text.transform.localPosition;
        	tempPosition.x = -65.50001f;
        	quit_text.transform.localPosition = tempPosition;
        	
        	restart_text.gameObject.SetActive(false);
        	restart_back.gameObject.SetActive(false);
        }
        
        // The offer appears only while cash is not already doubled; OnGUI draws its click area
        // under the same condition.
        if(doubleCashMutiplier==1){
        	doublecash_text.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.015f);
        	doublecash_text.GetComponent<GUIText>().text = getDoubleCashText();
        	
        	doublecash_back.GetComponent<GUITexture>().pixelInset = new Rect(0, 0,itemWidth, (0.8f)*itemHeight);
        } else {
			doublecash_GO.gameObject.SetActive(false);	   
        }
	}
	
	public virtual string getDoubleCashText(){
		var doubleCashContent = Language.Get("DOUBLE_CASH");
		// Each space becomes a line break, so the label stacks one word per line.
		doubleCashContent = doubleCashContent.Replace(" ","\n");
		
		return doubleCashContent;
	}
	
	public virtual void addCoinsToTotalCoins (bool challengeStatus){
		
		var cashWon = 0;
		if(challengeStatus){
			// Example: Challenge_Distance 3 with double cash gives 2 × 250 × 3 = 1500 coins; the
			// distance defaults to 1.
			cashWon = (doubleCashMutiplier*250*PlayerPrefs.GetInt("Challenge_Distance",1));
			
			
			challenge_cash_GO.SetActive(true);
			challenge_cash.GetComponent<GUIText>().text = string.Empty+cashWon;
			
			challengeStatus_titile.GetComponent<GUIText>().text = Language.Get("LEVEL_COMPLETED")+" !!!";
			challenge_mess.GetComponent<GUIText>().text = "★★★ "+Language.Get("CASH_WON")+" ★★★";
			
			//increase challenge level
			increaseLevel();
		} else {
			challenge_cash_GO.SetActive(false);
			
			challengeStatus_titile.GetComponent<GUIText>().text = Language.Get("TIME_UP")+" !!!";
			challenge_mess.GetComponent<GUIText>().text = "☆☆☆ "+Language.Get("TRY_AGAIN")+" ☆☆☆";
		}
		
		// On a loss cashWon is 0, so the unchanged total is written back.
		totalcoins+=cashWon;
		gameover_totalgamecoins.GetComponent<GUIText>().text = totalcoins+" ";
		PlayerPrefs.SetInt("TotalCoins",totalcoins);
	}
	

	public virtual void increaseLevel(){
		// The default is 1, so the first win stores 2.
		int level = PlayerPrefs.GetInt("Challenge_Level", 1);
		level = level+1;
		PlayerPrefs.SetInt("Challenge_Level", level);
	}

	public virtual void menuButtonClicked(){
		checkAndCreateMenuMusic();
		
		PlayerPrefs.SetString("LoadLevel","CarUpgrade");
   		Application.LoadLevel("Loading");
	}
	
	public virtual void checkAndCreateMenuMusic(){
		int gameMusic = PlayerPrefs.GetInt("GameMusic",1);
		
		if(gameMusic==1){
		    GameObject[] menuMusicObjects = GameObject.FindGameObjectsWithTag("MenuMusic");
		    // A music object is created only when none tagged MenuMusic exists, which keeps
		    // repeated returns from stacking copies.
		    if(menuMusicObjects.Length<1)
		    	Instantiate(menu_music,new Vector3(0,0,0), Quaternion.identity);
		}
	}
	

	public virtual void buyCashClicked(){
		// On platforms that match none of these branches, LoadLevel keeps whatever value was
		// stored before, and Loading is still opened.
		if(Application.platform==RuntimePlatform.Android && androidMode=="Amazon")
   			PlayerPrefs.SetString("LoadLevel","AmazonBilling");
   		else if(Application.platform==RuntimePlatform.Android && androidMode=="Google")
   			PlayerPrefs.SetString("LoadLevel","BillingImplementationExample");
   		else if(Application.platform==RuntimePlatform.IPhonePlayer)
   			PlayerPrefs.SetString("LoadLevel","BillingExample_IOS");
   			
   		Application.LoadLevel ("Loading");
	}	
	
	/// <summary>
	/// Runs from the first frame, before GetAndShowResult, and uses the defaults (lost, multiplier
	/// 1) until then.
	/// </summary>
	public virtual void OnGUI() {
		GUI.backgroundColor = Color.clear;
		
	    int itemWidth = Screen.width/6;
        int itemHeight = Screen.height/12;
        
		int startingPointY = Screen.height - Screen.height/4;
		int startingPointX = Screen.width/2 - itemWidth/2;
		
		if(!challengeStatus){
			// Example at 1200×720: itemWidth 200 and itemHeight 60 put the buttons at y 540. On a
			// loss Menu sits at x 350 and Replay at x 650; on a win Menu is centred at x 500.
			startingPointX = Screen.width/2 - itemWidth - itemWidth/4;
		   	if(GUI.Button(new Rect(Screen.width/2 + itemWidth/4, startingPointY, itemWidth, itemHeight), empty_texture)){
			    PlayerPrefs.SetString("LoadLevel","PlayGame");
				Application.LoadLevel ("Loading");
		   	}
		}
        
        if(GUI.Button(new Rect(startingPointX, startingPointY, itemWidth, itemHeight), empty_texture))
            menuButtonClicked();
           
            
        // Continuing that example, the double-cash area sits at x 890, y 496.8, with a size of 200
        // × 48.
        if(doubleCashMutiplier==1 && GUI.Button(new Rect(Screen.width/2 + itemWidth/4 + 0.2f*Screen.width, startingPointY - 0.06f*Screen.height, itemWidth, (0.8f)*itemHeight), empty_texture))
       		buyCashClicked();

	}
}

/*
 * Drives the mode-select screen. Start fades the canvas in, sizes the back button, fills the cash
 * and challenge labels, and loads the daily bonus state from PlayerPrefs. Update turns the stored
 * bonus end time into a countdown label and switches bonus_state back on once the countdown runs
 * out. OnGUI draws the buttons; each click writes GameMode, LoadLevel and related keys, loads the
 * Loading scene and fades out. bonus_state, activateBonusButton and select_speedbonus are shared
 * by these three methods, so the bonus button starts a run only in frames where Update found the
 * bonus active.
 */
using System;
using UnityEngine;

public class SelectMode_MyScript : MonoBehaviour {

	public Texture select_oneway;
	public Texture select_timetrail;
	public Texture select_speedbonus;
	public Texture select_challenge;
	public Texture bonus_Active;
	public Texture bonus_DeActive;
	public Texture empty_texture;
	public GameObject back_text;
	public GameObject back_back;
	public GameObject totalcoins;
	public GameObject dailybonus_text;
	public GameObject challenge_text;
	public int btnheight;
	public int btnwidth;

	public GameObject BannerAd;
	public GameObject iBannerAd;

	/// <summary>
	/// True when the daily bonus can be played. getLastBonusPlayedTime sets it from the stored key,
	/// and Update sets it again when the countdown ends.
	/// </summary>
	public bool bonus_state;
	/// <summary>
	/// End of the current cooldown, parsed from the stored string. It only matters while
	/// bonus_state is false.
	/// </summary>
	public System.DateTime lastbonusplayed_time;
	public System.DateTime current_time;
	/// <summary>
	/// Update copies bonus_state into this every frame, and OnGUI reads it to decide whether a
	/// bonus click starts a run.
	/// </summary>
	public bool activateBonusButton;

	public GameObject notificationscontroller_obj;
	public GameObject notificationsdelete_obj;
	public GameObject notificationscreate_obj;
	
	public FadingCanvasScript fadeObject_script;
	
	public int challenge_level;
	
	int soundEnabled;

	// Use this for initialization
	public virtual void Start () {
		
		soundEnabled = PlayerPrefs.GetInt("GameSound", 1);
		
		GameObject fadeObject = GameObject.FindGameObjectWithTag("FadeObject");
		// Needs an object tagged FadeObject in the scene; without one, GetComponent is called on a
		// null result and Start throws here.
		fadeObject_script = fadeObject.GetComponent("FadingCanvasScript") as FadingCanvasScript;
		
		fadeObject_script.fadeInCanvas();
		
		// Example at 1200 px wide: btnwidth is 200 and btnheight is 66 after integer division.
		btnwidth = Screen.width/6;
		btnheight = btnwidth/3;

		totalcoins.gameObject.GetComponent<GUIText>().text = Language.Get("TOTAL_CASH")+": "+PlayerPrefs.GetInt("TotalCoins", 0);
		challenge_level = PlayerPrefs.GetInt("Challenge_Level", 1);

			getLastBonusPlayedTime();
		
		setChallengeText();
		setBackPosition();
	}

	virtual public void setBackPosition()
	{
		int backButtonWidth = Screen.width/6;
		int backButtonHeight = Screen.height/12;

		back_text.GetComponent<GUIText>().fontSize = (int)(0.0225f*Screen.width);
		back_text.GetComponent<GUIText>().text = Language.Get("BACK");

		back_back.GetComponent<GUITexture>().pixelInset = new Rect(0,0,backButtonWidth, 1.1f*backButtonHeight);
	}

	virtual public void setChallengeText()
	{
		// Level 3 gives the localized CHALLENGES, a line break, then (LEVEL-3).
		challenge_text.GetComponent<GUIText>().text = Language.Get("CHALLENGES")+"\n("+Language.Get("LEVEL")+"-"+challenge_level+")";
	}

	virtual public void getLastBonusPlayedTime()
	{
		// The sentinel Active means there is no cooldown; any other value is the end time written
		// by resetBonus.
		string time = PlayerPrefs.GetString("DailyBonusTime", "Active");
		if(time == "Active")
		{
			bonus_state = true;
			select_speedbonus = bonus_Active;
		}
		else
		{
			bonus_state = false;
			select_speedbonus = bonus_DeActive;
			
			// If parsing fails, the out value is DateTime.MinValue. The difference in Update is
			// then negative, all three parts are at most zero, and the bonus reactivates on the
			// first frame.
			DateTime.TryParse(time,out lastbonusplayed_time);
		}

	}



	virtual public void Update () {

		{

			if(bonus_state){
				activateBonusButton=true;
				dailybonus_text.GetComponent<GUIText>().text = Language.Get("DAILY_BONUS")+"\n("+Language.Get("SPEED_CASH")+")";
				
				select_speedbonus = bonus_Active;
			}
			else{
				current_time=DateTime.Now;
				
				// Only the Hours, Minutes and Seconds components of the span are used, so whole
				// days are dropped; the 12-hour cooldown from resetBonus stays within that range.
				// Example: 2 h 5 min 9 s left shows 02:05:09.
				long seconds=(lastbonusplayed_time-current_time).Seconds;
				long minutes=(lastbonusplayed_time-current_time).Minutes;
				long hours=(lastbonusplayed_time-current_time).Hours;
				
				string str_seconds=seconds.ToString("00");
				string str_minutes=minutes.ToString("00");
				string str_hour=hours.ToString("00");
				
				dailybonus_text.GetComponent<GUIText>().text = Language.Get("DAILY_BONUS")+"\n( "+str_hour+":"+str_minutes+":"+str_seconds+" )";
				activateBonusButton=false;
				
				select_speedbonus = bonus_DeActive;
				
				// When the end time is reached, the key is reset to Active so the state survives a
				// scene reload; the label switches on the next frame.
				if(hours <=0 && minutes <= 0 && seconds <=0) {
					bonus_state = true;
					PlayerPrefs.SetString("DailyBonusTime", "Active");
				}
			}
		}
		
		// Escape goes back without the click sound that the on-screen back button plays.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			backButtonClicked();
		}
	}



	virtual public void resetLocalNotifications()
	{
		// Outside Android nothing is spawned. On Android the controller, delete and create prefabs
		// are instantiated in that order at the origin.
		if(Application.platform == RuntimePlatform.Android)
		{
			Instantiate(notificationscontroller_obj, Vector3.zero, Quaternion.identity);
			Instantiate(notificationsdelete_obj, Vector3.zero, Quaternion.identity);
			Instantiate(notificationscreate_obj, Vector3.zero, Quaternion.identity);
		}
	}


	virtual public void resetBonus()
	{
		// Starts a 12-hour cooldown. The end time is stored as text in the current culture's
		// format and read back by getLastBonusPlayedTime.
		DateTime endDateTime = DateTime.Now.AddHours(12);
		
		PlayerPrefs.SetString("DailyBonusTime", endDateTime.ToString());
	}
	

	virtual public void setBonusText()
	{
		string time = PlayerPrefs.GetString("DailyBonusTime", "Active");
		
		if(time != "Active")
		{
			// Replaces a pending end time with the current moment, so the next read of the key
			// yields a cooldown that has already expired.
			time = DateTime.Now.ToString();
			PlayerPrefs.SetString("DailyBonusTime", time);
		}
		
	}

	public virtual void backButtonClicked()
	{	
		PlayerPrefs.SetString("LoadLevel", "CarUpgrade");
		Application.LoadLevel("Loading");
		
		fadeOutScreen();
	}
	
	/// <summary>
	/// Uses the GameSound flag cached in Start and needs an AudioSource on this object.
	/// </summary>
	virtual public void playClickSound()
	{
		if(soundEnabled == 1)
		{
			AudioSource clickSound = GetComponent<AudioSource>();
			
			clickSound.Play();
		}
	}
	

	virtual public void OnGUI()
	{
		GUI.backgroundColor = Color.clear;
		
		int btnWidth = Screen.width/6;
		float btnHeight = btnWidth/3;
		
		// Transparent back button over the back_back texture. At 1200x800 it sits at x 40, y 670
		// and measures 200 by 99 px.
		if (GUI.Button (new Rect(btnWidth/5, 0.9f*Screen.height-Screen.width/24, btnWidth, 1.5f*btnHeight), empty_texture)) 
		{
			playClickSound();
			backButtonClicked();
		}
		
		// The four mode buttons are squares of btnWidth centered at w/2 minus 1.5, minus 0.5, plus
		// 0.5 and plus 1.5 widths. At 1200 px wide their left edges are 200, 400, 600 and 800,
		// forming one row from 200 to 1000.
		if (GUI.Button (new Rect(Screen.width/2 - (1.50f)*btnWidth - (btnWidth/2), Screen.height/2-btnWidth, btnWidth, btnWidth), select_oneway)) 
		{
			playClickSound();
			
			PlayerPrefs.SetString("GameMode", "Endless");
			
			// Endless and time-trail both load SelectEndlessMode; only GameMode tells them apart.
			PlayerPrefs.SetString("LoadLevel", "SelectEndlessMode");
			Application.LoadLevel("Loading");
			
			fadeOutScreen();
		}
		
		if (GUI.Button (new Rect(Screen.width/2 - (btnWidth/2) - (btnWidth/2), Screen.height/2-btnWidth, btnWidth, btnWidth), select_timetrail)) 
		{
			playClickSound();
			
			PlayerPrefs.SetString("GameMode", "TimeTrail");
			
			PlayerPrefs.SetString("LoadLevel", "SelectEndlessMode");
			Application.LoadLevel("Loading");
			
			fadeOutScreen();
		}
		
		if (GUI.Button (new Rect(Screen.width/2 + (btnWidth/2) - (btnWidth/2), Screen.height/2-btnWidth, btnWidth, btnWidth), select_speedbonus)) 
		{
			playClickSound();
			// While the cooldown runs, a click only plays the sound. Starting a run writes the new
			// end time first, then resets notifications, then sets TimeTrail with DailyBonus 1.
			if(activateBonusButton){
				resetBonus();
				resetLocalNotifications();
				
				PlayerPrefs.SetInt("DriveDirections", 1);
				
				PlayerPrefs.SetString("GameMode", "TimeTrail");
				PlayerPrefs.SetString("Atmosphere", "Day");
				PlayerPrefs.SetInt("DailyBonus", 1);
				
				PlayerPrefs.SetString("LoadLevel", "PlayGame");
				Application.LoadLevel("Loading");
				
				fadeOutScreen();
			}
			
		}	
		if (GUI.Button (new Rect(Screen.width/2 + (1.5f)*btnWidth - (btnWidth/2), Screen.height/2-btnWidth, btnWidth, btnWidth), select_challenge)) 
		{
			playClickSound();
			
			PlayerPrefs.SetInt("DriveDirections", 1);
			
			PlayerPrefs.SetString("GameMode", "Challenge");
			// DailyBonus is cleared so a challenge run is not treated as a bonus run after an
			// earlier bonus click set it to 1.
			PlayerPrefs.SetInt("DailyBonus", 0);
			PlayerPrefs.SetString("Atmosphere", "Day");
			
			PlayerPrefs.SetString("LoadLevel", "PlayGame");
			Application.LoadLevel("Loading");
			
			fadeOutScreen();
		}
		
		
	}

	public virtual void fadeOutScreen()
	{
		fadeObject_script.fadeOutCanvas();
	}

}

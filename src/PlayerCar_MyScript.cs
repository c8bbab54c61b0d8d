using UnityEngine;

[System.Serializable]
public class PlayerCar_MyScript : MonoBehaviour
{
	string[] carslist = new string[]{"Van","Trolly","Vintage_BaseCar","SmallCar",
	"IceCream","Container","School_Van","Truck_Goods","Milk_Van","Truck",
	"Crane","Limo","Jeep","Sedan","Swat","Vintage_Car"};

	public GameObject[] carslist_prefabs;
	public string selectedCar;
	public CarUpgradeLevel_SetandGet setterAndGetter;
	public CreateNewTrafficObject createtraffic_script;

	public GameObject camera_Obj;						//Camera Game Object So that we can call camera script.
	public int car_index;
	string CAPTURED;
	string DISTANCE_LEFT;

	public GameObject car;					//Selected Car Prefab Which will be instantiated.
	public Texture pause_img;		//Pause image for gui button.
	public CarControl_MyScript carControlScript;			//CarControl script so that we can disable it.
	public GameObject menu_music;
	public GameObject game_music;
	public GameObject game_music_rain;						//Game music for rainy atmosphere.
	public GameObject game_music_rain_strom;				//Music for rain strom.
	public GameObject siren_music;							//Music for Police Siren.

	public Texture empty_texture;				//Empty texture for transparent gui buttons.
	public GameObject iosSaveImage_obj;				//Instantiate to call IOS 
	public GameObject killed_text;						//Police killed gui text.
	public GameObject killed_background;				//Police killed gui image.
	public GameObject killed_GO;						//Police killed game object with upper two scripts.
	GameObject transparent_back_obj;
	public GameObject transparent_back;
	float distleft;										//Distance left in challenge mode.

	public GameObject controls_GO;						//Controls game object, containing empty game object and its childs.
	public GameObject soundtext;						//Text for Sound Option Menu.
	public GameObject musictext;						//Text for Music Option Menu.

	public GameObject resume_countdown;					//Game object for resuming the game onces we resume.
	public GameObject resume_countdown_shadow;			//Shadow game object for resuming the game.
	public Texture unchecked_img;
	public Texture checked_img;
	public GameObject speedText;
	public GameObject distanceText;
	public int dailyBonus;								//Daily Bonus pref data.
	public GameObject speedText_back;					//Speed text gui object.
	public GameObject distanceText_back;				//Distance text gui object.
	public bool playerdeath;							//True if player dead and false if alive.
	public GameObject showCashPrize;					//Game object for showing Challenge mode prize money.
	public bool gamePaused;
	public bool showPauseMenu;							//If true shows Pause Menu else false.
	public bool showOptionsMenu;						//If true shows Options Menu else false.

	//Directional lights game objects for setting the atmosphere.
	public int music;
	public int sound;
	public GameObject directionallight1;
	public GameObject directionallight2;
	public GameObject directionallight3;
	public GameObject directionallight4;
	public GameObject createTraffic_GO;						//Traffic Spawner Game Object.
	public GameObject theifBusted_GO;						//In police chase there is theif car , when it gets destroyed we show this GO.

	public float RESUME_BASETIME = 0.0f; //For Resuming Game.
	public int resumecount=3;

	public GameObject screenshot_obj;						//On player death it will captur and store high score image in it.
	public GameObject androidCameraAndGallery_obj;			//On player death it will capture and store high score image or we choose from gallery.
	public GameObject androidShareImageAndText_obj;			//On player death it will share the high score image and text.
	public GameObject androidDialogAndPopup_obj;			//On player death it will show dialogs and popups.

	public GameObject distance_GO;

	//Following Variable is for showing Go on Start of the Game.
	public bool gameStarted;
	public float curr_time;
	public int challenge_distance;
	public bool showPauseButton;							//True if we want to show pause button (i.e when resume countdown]
	// is completed and false if we dont need to show the pause button its only for showing resume countdown at start or resume)

	public GameObject leaderboard_acheivements_android;		//Reporting Google High Score and Acheivements.
	public GameObject leaderboard_acheivements_ios;			//Reporting IOS High Score and Acheivements using Apple library.
	public bool leaderboardCreated;

	public FadingCanvasScript fadeObject_script;			//To fade the Canvas.
	public GameObject pauseMenu_Obj;
	public GameObject optionsMenu_Obj;

	public GameObject timeTrail_text_obj;					//Time Trail game object.
	public GameObject timetrial_text;
	public Time_CountDown_MyScript timeTrail_script;		//Time Trail script component.
	public GameObject fadeObject;							//Fade Game Object asset to use in the game.

	float pausebtn_size;
	float screenheight_half;

	public string gameMode;
	public GameObject gameOverScreen_GO;
	public GameObject challengeScreen_GO;
	public GameObject policeChaseScreen_GO;
	public GameObject oneOnOne_GO;
	public GameObject theifCaptured_GO;

	public Texture highspeedTexture;
	public Texture normalspeedTexture;

	string SPEED_LANG;
	string DISTANCE_LANG;

	GUIText distance_GUITEXT;
	GUIText speed_GUITEXT;
	GUIText resumecount_GUITEXT;
	GUIText resumecountShadow_GUITEXT;

	GUIText killed_GUITEXT;									//Above Gui text script.

	int gui_btnwidth;
	int gui_btnheight;
	string androidMode;
	
	public void Awake(){
		//Get the already stroed player data selected car.
		selectedCar = PlayerPrefs.GetString ("SelectedCar" , "Van");
		setCarIndex ();
		setSelectedCarPrefab ();
	}

	// Use this for initialization
	public void Start () {
		
		androidMode = PlayerPrefs.GetString ("AndroidMode", "Google");
		gui_btnwidth = Screen.width / 6;
		gui_btnheight = Screen.height / 12;

		distance_GUITEXT = distanceText.GetComponent<GUIText> ();
		speed_GUITEXT = speedText.GetComponent<GUIText> ();
		resumecount_GUITEXT = resume_countdown.GetComponent<GUIText> ();
		resumecountShadow_GUITEXT = resume_countdown_shadow.GetComponent<GUIText> ();
		killed_GUITEXT = killed_text.GetComponent<GUIText> ();

		SPEED_LANG = Language.Get ("SPEED");
		DISTANCE_LANG = Language.Get ("DISTANCE");
		dailyBonus = PlayerPrefs.GetInt ("DailyBonus", 0);
		fadeObject_script = (FadingCanvasScript)fadeObject.GetComponent ("FadingCanvasScript");
		//To set the game level atmosphere from rain to day to night.
		setAtmosphere ();

		CAPTURED = Language.Get ("CAPTURED");
		DISTANCE_LEFT = Language.Get ("DISTANCE_LEFT");

		pausebtn_size = Screen.height / 9;
		screenheight_half = Screen.height / 2;

		resumecount_GUITEXT.enabled=false;
		resumecountShadow_GUITEXT.enabled=false;

		GameObject setterAndGetter_GO = GameObject.FindGameObjectWithTag ("SetterAndGetter");
		setterAndGetter = (CarUpgradeLevel_SetandGet)setterAndGetter_GO.GetComponent ("CarUpgradeLevel_SetandGet");
		createtraffic_script = (CreateNewTrafficObject)createTraffic_GO.GetComponent ("CreateNewTrafficObject");

		carControlScript = (CarControl_MyScript)car.GetComponent ("CarControl_MyScript");
		gamePaused = false;
		showPauseMenu = false;
		showOptionsMenu = false;
		music = PlayerPrefs.GetInt ("GameMusic", 1);
		sound = PlayerPrefs.GetInt ("GameSound", 1);
		// The static car control instance must already exist here. It comes from the car spawned
		// in Awake.
		CarControl_MyScript.carControl_Instance.gameSound = sound;

		gameMode = PlayerPrefs.GetString ("GameMode", "Endless");

		// Only these modes get extra setup here. Any mode not named below loses its time text
		// object and killed counter.
		if (gameMode == "Challenge") {
			challenge_distance = PlayerPrefs.GetInt ("Challenge_Distance", 1);
			Instantiate (showCashPrize, new Vector3 (0, 0.75f, 0), Quaternion.identity);		//Show Challenge Prize Money Text on Screen.
		} else if (gameMode == "PoliceChase" || gameMode == "OneOnOne") {
			destroyDistanceGO ();
		}
		// Every mode except PoliceChase hides the captured counter. Only TimeTrail, Challenge and
		// PoliceChase keep a time text, placed at a per-mode height.
		if (gameMode == "TimeTrail") {
			killed_GO.SetActive (false);

			timeTrail_script = (Time_CountDown_MyScript)timetrial_text.GetComponent ("Time_CountDown_MyScript");
			timeTrail_text_obj.transform.position = new Vector3 (47.75f, -3.04f, 8.13431f);					

		} else if (gameMode == "Challenge") {
			killed_GO.SetActive (false);

			timeTrail_script = (Time_CountDown_MyScript)timetrial_text.GetComponent ("Time_CountDown_MyScript");
			timeTrail_text_obj.transform.position = new Vector3 (47.75f, -2.9f, 8.13431f);
		} else if (gameMode == "PoliceChase") {
			timeTrail_script = (Time_CountDown_MyScript)timetrial_text.GetComponent ("Time_CountDown_MyScript");
			timeTrail_text_obj.transform.position = new Vector3 (47.75f, -2.9f, 8.13431f);
			createTheifCar ();
		} else {
			killed_GO.SetActive (false);
			Destroy (timeTrail_text_obj);
		}
		
		// Menu music is removed before game music is created, so the two never play together. Both
		// steps are skipped when the "GameMusic" pref is 0.
		destroyMenuMusic ();
		checkAndCreateGameMusic ();
		carControlScript.checkAndCreateGameSound ();

		//Set initial time.
		curr_time = Time.realtimeSinceStartup;
		// Each match starts from a countdown of 3, with controls and scoreboard hidden until it
		// ends.
		resumecount = 3;
		//Hide Game Controls and Score Board.
		hideControls ();
		hideScoreBoard ();
		//Increase total games played.
		increaseGamePlayedCount ();
		setGameQualityLevel ();
	}
	
	public void setGameQualityLevel(){
		string GameQuality = PlayerPrefs.GetString ("GameQuality","Low");

		// "Low" is the default. Any value other than "Low" or "Medium" falls to the last branch,
		// which keeps the medium settings and turns bloom on.
		if (GameQuality == "Low") {
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			QualitySettings.antiAliasing = 0;
			// A value of 3 drops three mip levels, showing textures at one eighth of their size.
			QualitySettings.masterTextureLimit = 3;
			//Disable Bloom on Camera.
			Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = false;
		} else if (GameQuality == "Medium") {
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			QualitySettings.antiAliasing = 8;
			QualitySettings.masterTextureLimit = 0;
			Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = false;
		} else {
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			QualitySettings.antiAliasing = 8;
			QualitySettings.masterTextureLimit = 0;
			Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = true;
		}
	}

	public void createTheifCar(){
		//Create Theif Car.
		createtraffic_script.createTheifCar = true;
	}

	public void destroyDistanceGO(){
		//Destroy Distance Game Object.
		Destroy (distance_GO);
	}

	public void increaseGamePlayedCount(){
		int gameplayed = PlayerPrefs.GetInt ("TotalGamesPlayed", 0);
		gameplayed++;
		PlayerPrefs.SetInt ("TotalGamesPlayed", gameplayed);
	}

	public void showCountAndGoText(){
		// Steps the start countdown on real time, one tick per second from the value set in Start.
		// With resumecount 3 it shows "3", "2", "1", then "GO !!" at 0, and starts the game once
		// the count goes below zero, about four seconds in.
		if (curr_time + 1 < Time.realtimeSinceStartup) {
			curr_time = Time.realtimeSinceStartup;
			//You have passed 1 second so decrease time count.
			resumecount--;
						
		} 
		if (resumecount < 0) {
			gameStarted = true;
			showPauseButton = true;
			resumecount_GUITEXT.enabled=false;
			resumecountShadow_GUITEXT.enabled=false;
			resumecount_GUITEXT.text = System.String.Empty;
			resumecountShadow_GUITEXT.text = System.String.Empty;
			showControls ();
			showScoreBoard ();
		} else if (resumecount == 0) {
			resumecount_GUITEXT.enabled=true;
			resumecountShadow_GUITEXT.enabled=true;
			resumecount_GUITEXT.text = Language.Get("GO") + " !!";
			resumecountShadow_GUITEXT.text = Language.Get("GO") + " !!";
		} else {
			resumecount_GUITEXT.enabled=true;
			resumecountShadow_GUITEXT.enabled=true;
			resumecount_GUITEXT.text = System.String.Empty + resumecount;
			resumecountShadow_GUITEXT.text = System.String.Empty + resumecount;
			//Hide Game Controls and Score Board.
			hideControls ();
			hideScoreBoard ();
		}
	}
	
	public void setAtmosphere(){
		
		Color ambientLightColor = new Color();
		
		// An unknown or "Day" atmosphere leaves the lights and ambient colour as the scene sets
		// them.
		if (PlayerPrefs.GetString ("Atmosphere", "Day") == "Rain") {
			// 202/255 is about 0.79 grey ambient light. Night and Snow use 122/255, about 0.48.
			ambientLightColor.r = 202f / 255f;
			ambientLightColor.g = 202f / 255f;
			ambientLightColor.b = 202f / 255f;
			ambientLightColor.a = 1f;
		 
			directionallight1.GetComponent<Light>().intensity = 0.4f;
			directionallight2.GetComponent<Light>().intensity = 0.3f;
			directionallight3.GetComponent<Light>().intensity = 0.3f;
			directionallight4.GetComponent<Light>().intensity = 0.3f;
			RenderSettings.ambientLight = ambientLightColor;
		} else if (PlayerPrefs.GetString ("Atmosphere", "Day") == "Night") {
			ambientLightColor.r = 122f / 255f;
			ambientLightColor.g = 122f / 255f;
			ambientLightColor.b = 122f / 255f;
			ambientLightColor.a = 1f;
			directionallight1.GetComponent<Light>().intensity = 0.1f;
			directionallight2.GetComponent<Light>().intensity = 0.2f;
			directionallight3.GetComponent<Light>().intensity = 0.2f;
			directionallight4.GetComponent<Light>().intensity = 0.2f;
			directionallight1.GetComponent<Light>().color = Color.white;
			directionallight2.GetComponent<Light>().color = Color.white;
			directionallight3.GetComponent<Light>().color = Color.white;
			directionallight4.GetComponent<Light>().color = Color.white;
			RenderSettings.ambientLight = ambientLightColor;
		} else if (PlayerPrefs.GetString ("Atmosphere", "Day") == "Snow") {
			ambientLightColor.r = 122f / 255f;
			ambientLightColor.g = 122f / 255f;
			ambientLightColor.b = 122f / 255f;
			ambientLightColor.a = 1f;
			directionallight1.GetComponent<Light>().intensity = 0.6f;
			directionallight2.GetComponent<Light>().intensity = 0.2f;
			directionallight3.GetComponent<Light>().intensity = 0.2f;
			directionallight4.GetComponent<Light>().intensity = 0.2f;
			directionallight1.GetComponent<Light>().color = Color.white;
			directionallight2.GetComponent<Light>().color = Color.white;
			directionallight3.GetComponent<Light>().color = Color.white;
			directionallight4.GetComponent<Light>().color = Color.white;
			RenderSettings.ambientLight = ambientLightColor;
		} else if (PlayerPrefs.GetString ("Atmosphere", "Day") == "Desert") {
			ambientLightColor.r = 174f / 255f;
			ambientLightColor.g = 171f / 255f;
			ambientLightColor.b = 165f / 255f;
			ambientLightColor.a = 1f;
			directionallight1.GetComponent<Light>().intensity = 1.5f;
			directionallight2.GetComponent<Light>().intensity = 1f;
			directionallight3.GetComponent<Light>().intensity = 1.5f;
			directionallight4.GetComponent<Light>().intensity = 0.9f;
			// In Desert the tint moves from ambient light to the directional lights, and ambient
			// light is set to white.
			directionallight1.GetComponent<Light>().color = ambientLightColor;
			directionallight2.GetComponent<Light>().color = ambientLightColor;
			directionallight3.GetComponent<Light>().color = ambientLightColor;
			directionallight4.GetComponent<Light>().color = ambientLightColor;
			RenderSettings.ambientLight = Color.white;	
		}
		
	}

	// Update is called once per frame
	public void Update () {
		if (!gameStarted) {
			showCountAndGoText ();
		}
		updateSpeedAndDistanceText ();
	}
	
	public void updateSpeedAndDistanceText(){
		// This condition is true whenever the player is alive, the game is unpaused or the
		// countdown is over, so the speed text is updated on almost every frame.
		if (!playerdeath || !gamePaused || gameStarted) {

			// Within 3 of top speed, the readout shows topSpeed itself and swaps to the high speed
			// texture. Example: with topSpeed 120, any currentSpeed above 117 reads "120 Kmph".
			if (CarControl_MyScript.carControl_Instance.currentSpeed > (CarControl_MyScript.carControl_Instance.topSpeed - 3)){
				speedText_back.GetComponent<GUITexture>().texture = highspeedTexture;
				speed_GUITEXT.text = SPEED_LANG + "\n" + CarControl_MyScript.carControl_Instance.topSpeed + " Kmph";
			} else {
				speedText_back.GetComponent<GUITexture>().texture = normalspeedTexture;
				speed_GUITEXT.text = SPEED_LANG + "\n" + CarControl_MyScript.carControl_Instance.currentSpeed + " Kmph";
			}
			// These modes destroy distance_GO in Start, so the distance text is not written here.
			if (gameMode == "PoliceChase" || gameMode == "OneOnOne") {
				return;
			}
			if(gameMode == "Challenge"){
				setDistanceLeftText();
			}else{
				distance_GUITEXT.text = DISTANCE_LANG + "\n" + CarControl_MyScript.carControl_Instance.distance.ToString ("F2") + " Km";
			}
		}

	}

	public void setSelectedCarPrefab(){
		car = Instantiate(carslist_prefabs[car_index],new Vector3(52.6204f, 0.02839319f,-4.793884f),Quaternion.Euler(0, 0, 0)) as GameObject;
	}

	public void setCarIndex(){
		// If the stored name is not in carslist, car_index keeps its previous value (0 by default,
		// the first prefab). carslist order must match carslist_prefabs.
		for (int i = 0; i < carslist.Length; i++) {
			if(selectedCar == carslist[i]){
				car_index = i;
				break;		//break from for loop.
			}
		}
	}

	public void showScoreBoard(){

		speed_GUITEXT.enabled = true;
		// distance_GO is only null after destroyDistanceGO, in the PoliceChase and OneOnOne modes,
		// so the captured counter is shown in place of the distance.
		if (distance_GO != null) {
			distance_GUITEXT.enabled = true;
			distanceText_back.GetComponent<GUITexture>().enabled = true;
		} else {
			killed_GUITEXT.enabled = true;
			killed_background.GetComponent<GUITexture>().enabled = true;

			killed_GUITEXT.text = CAPTURED + "\n" + CarControl_MyScript.carControl_Instance.policeCar_Killed;
		}
		speedText_back.GetComponent<GUITexture>().enabled = true;
		carControlScript.showScoreText ();
		showTimeTrailText ();
		carControlScript.showOppositeTimeText ();
		carControlScript.showBonusText ();

	}
	
	public void setDistanceLeftText(){
		// Challenge distance comes from the "Challenge_Distance" pref (default 1) and is compared
		// to the car's distance. Example: 5 - 3.25 gives "1.75 Km". At zero or below the challenge
		// is flagged complete and the text keeps its last value.
		distleft = challenge_distance - CarControl_MyScript.carControl_Instance.distance;
		if (distleft <= 0) {
			carControlScript.timeTrailEnded = true;
			carControlScript.challengeCompleted = true;
		} else {
			distance_GUITEXT.text = DISTANCE_LEFT + "\n" + distleft.ToString ("F2") + " Km";
		}
	}

	public void updatePoliceKilledCount(int killed){
		killed_GUITEXT.text = CAPTURED + "\n" + killed;
		//Add some time to the clock.
		timeTrail_script.increseTimeCount(10);
		//Create Theif Traffic car.
		createTheifCar();
		//show theif busted opposite.
		theifCaptured_GO.transform.position = new Vector3(0, 0.75f, 0);
		theifCaptured_GO.SetActive(true);
	}

	public void moveAllTrafficCars(){
		GameObject[] trafficObj = GameObject.FindGameObjectsWithTag ("Traffic");
		// Objects named "Collider" keep their place. Everything else tagged Traffic moves 100
		// units further along z.
		for (int j = 0; j < trafficObj.Length; j++) {
			//if collider then dont do anything.
			if(trafficObj[j].gameObject.name != "Collider"){
				//else move it to far off.
				trafficObj[j].gameObject.transform.position = 
					new Vector3(trafficObj[j].gameObject.transform.position.x,
					            trafficObj[j].gameObject.transform.position.y,
					            trafficObj[j].gameObject.transform.position.z + 100);
			}
		}
	}

	public void decreaseTimeCount(){
		// Takes 5 seconds off the clock on each call.
		timeTrail_script.decreaseTimeCount (5);
	}

	public void hideScoreBoard(){

		speed_GUITEXT.enabled = false;
		// This mirrors showScoreBoard and toggles the same elements, keyed on whether distance_GO
		// still exists.
		if (distance_GO != null) {
			distance_GUITEXT.enabled = false;
			distanceText_back.GetComponent<GUITexture>().enabled = false;
		} else {
			killed_GUITEXT.enabled = false;
			killed_background.GetComponent<GUITexture>().enabled = false;
		}
		speedText_back.GetComponent<GUITexture>().enabled = false;
		carControlScript.hideScoreText ();
		hideTimeTrailText ();
		carControlScript.hideOppositeTimeText ();
		carControlScript.hideBonusText ();

	}

	public void createCameraAndShareGameObject(){

		// Leaderboard and share objects are made only on death, and never in Challenge or
		// OneOnOne. The platform checks stop them from being made in the editor or on desktop
		// builds.
		if (playerdeath && Application.platform ==  RuntimePlatform.Android && gameMode != "Challenge" && gameMode != "OneOnOne") {
			createAndroidLeaderboardAndOther();
			leaderboardCreated=true;
		} else if(Application.platform ==  RuntimePlatform.IPhonePlayer && playerdeath && gameMode != "Challenge" && gameMode != "OneOnOne") {
			//Create ios Leaderboard.
			Instantiate(leaderboard_acheivements_ios,new Vector3(0,0,0),Quaternion.identity);
			//Create Ios Capture and save high score image.
			Instantiate(iosSaveImage_obj,Vector3.zero,Quaternion.identity);
			leaderboardCreated=true;
		}
	}

	public void createAndroidLeaderboardAndOther(){
		// The "Amazon" mode creates nothing here.
		if (androidMode == "Amazon") {
			
		} else if(androidMode == "Google") {
			//Android camera and gallery for capturing the high score image.
			Instantiate(androidCameraAndGallery_obj,Vector3.zero,Quaternion.identity);
			//Android share the high score image and text on face book etc.
			Instantiate(androidShareImageAndText_obj,Vector3.zero,Quaternion.identity);
			//Android dialog and popup.
			Instantiate(androidDialogAndPopup_obj,Vector3.zero,Quaternion.identity);
			//Create Screenshot Object.
			Instantiate(screenshot_obj,Vector3.zero,Quaternion.identity);
			//Create Android Leaderboard.
			Instantiate(leaderboard_acheivements_android,new Vector3(0,0,0),Quaternion.identity);
		}
	}

	public void hideTimeTrailText(){
		if(timeTrail_text_obj != null)
			timeTrail_text_obj.SetActive(false);
	}

	public void showTimeTrailText(){
		if(timeTrail_text_obj != null)
			timeTrail_text_obj.SetActive(true);
	}

	public void pauseButtonClicked(){
		//Pause the game.
		hideCarControlScriptText ();
		destroyGameMusic ();
		carControlScript.destroyGameSound ();
		transparent_back_obj = Instantiate (transparent_back, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
		hideControls ();
		gamePaused = true;
		showPauseMenu = true;
		hideScoreBoard ();
		// Time.timeScale is set to 0 last. The countdown timers use realtimeSinceStartup, so they
		// keep working while the game is paused.
		Time.timeScale = 0;
	}

	public void hideControls(){
		controls_GO.SetActive (false);
	}

	public void showControls(){
		// On-screen controls are only shown on mobile, so desktop builds keep them hidden.
		if (Application.platform ==  RuntimePlatform.IPhonePlayer || Application.platform ==  RuntimePlatform.Android) {
			controls_GO.SetActive (true);
		}
	}

	public void hideCarControlScriptText(){
		carControlScript.hideBonusText ();
		carControlScript.hideOppositeTimeText ();
	}

	public void showCarControlScriptText(){
		carControlScript.showBonusText ();
		carControlScript.showOppositeTimeText ();
	}

	public void resumeButtonClicked(){
		resumecount = 3;

		// Resume only clears the overlay and sets RESUME_BASETIME. Time.timeScale, music and
		// controls stay off until OnGUI has run the countdown and called startGameFromResume.
		Destroy (transparent_back_obj);
		transparent_back_obj.GetComponent<GUITexture>().enabled = false;
		RESUME_BASETIME = Time.realtimeSinceStartup;
		showPauseMenu = false;
		showOptionsMenu = false;
		
		
	}
	
	public void startGameFromResume(){
		// RESUME_BASETIME is cleared first, so the OnGUI countdown block stops running once play
		// is back.
		RESUME_BASETIME = 0;
		resumecount = 3;
		checkAndCreateGameMusic ();
		carControlScript.checkAndCreateGameSound ();
		showControls ();
		showScoreBoard ();
		showOptionsMenu = false;
		gamePaused = false;
		showCarControlScriptText ();
		Time.timeScale = 1;
	}

	public void restartButtonClicked(){
		PlayerPrefs.SetString ("LoadLevel", "PlayGame");
		
		// Time.timeScale is reset here because a restart is triggered from the pause menu, where
		// it is 0. The Loading scene reads the "LoadLevel" pref to pick the next scene.
		Application.LoadLevel ("Loading");
		Time.timeScale = 1;
		fadeOutScreen ();
	}

	public void menuButtonClicked(){
		// The time scale is restored before leaving the pause state, and menu music is created
		// before game music is destroyed.
		Time.timeScale = 1;
		checkAndCreateMenuMusic ();
		destroyGameMusic ();
		carControlScript.destroyGameSound ();
		PlayerPrefs.SetString ("LoadLevel", "CarUpgrade");

		Application.LoadLevel ("Loading");
		fadeOutScreen ();
	}

	public void optionsButtonClicked(){
		showPauseMenu = false;
		showOptionsMenu = true;
	}

	public void destroyMenuMusic(){
		if (PlayerPrefs.GetInt ("GameMusic", 1) == 1) {
			GameObject[] menuMusicObjects = GameObject.FindGameObjectsWithTag ("MenuMusic");
			for (int i = 0; i < menuMusicObjects.Length; i++)
				Destroy (menuMusicObjects [i]);
		}
	}

	public void destroyGameMusic(){
		// With music off nothing is destroyed. Music objects are only created while music is on,
		// so they still match.
		if (PlayerPrefs.GetInt ("GameMusic", 1) == 1) {
			//Destroy All Game Music in the scene.
			GameObject[] gameMusicObjects = GameObject.FindGameObjectsWithTag ("GameMusic");
			for (int i = 0; i < gameMusicObjects.Length; i++)
				Destroy (gameMusicObjects [i]);
			
			
			//Destroy All Game Music for rain storm in the scene.
			GameObject[] rainStormObjects = GameObject.FindGameObjectsWithTag ("RainStrom");
			for (int i = 0; i < rainStormObjects.Length; i++)
				Destroy (rainStormObjects [i]);
		}
	}

	public void checkAndCreateGameMusic(){
		if (PlayerPrefs.GetInt ("GameMusic", 1) == 1) {
			GameObject[] game_music_list = GameObject.FindGameObjectsWithTag ("GameMusic");
			// No new music is created if a GameMusic-tagged object already exists, which stops
			// duplicates on resume.
			if (game_music_list.Length < 1) {
				Transform camera_trans = GameObject.FindGameObjectWithTag("MainCamera").transform;
				
				GameObject game_musicObj;
				if(PlayerPrefs.GetString ("Atmosphere", "Day") == "Rain"){
					game_musicObj = Instantiate (game_music_rain, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
					GameObject game_music_rainObj = Instantiate (game_music_rain_strom, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
					game_music_rainObj.transform.parent = camera_trans;
					game_music_rainObj.transform.localPosition = Vector3.zero;
				} else {
					game_musicObj = Instantiate (game_music, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
				}
				// Music objects are parented to the main camera at its origin, so they follow the
				// listener.
				game_musicObj.transform.parent = camera_trans;
				game_musicObj.transform.localPosition = Vector3.zero;
				
				// The mode is read from prefs here. Siren music plays only in PoliceChase.
				if(PlayerPrefs.GetString ("GameMode", "Endless") == "PoliceChase"){
					GameObject game_sirenObj = Instantiate (siren_music, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
					game_sirenObj.transform.parent = camera_trans;
					game_sirenObj.transform.localPosition = Vector3.zero;
				}
			}
		}
	}
	
	public void showOneOnOne_GO(bool leading,int carnum){
		//Hide Score Board.
		hideScoreBoard ();
		destroyGameMusic ();
		oneOnOne_GO.gameObject.SetActive (true);
		oneOnOne_GO.transform.position = new Vector3 (66, 0.4761617f, 8.419454f);
		
		//Match Score Board Script .
		OneOnOne_Script oneOnOnescreen = (OneOnOne_Script)oneOnOne_GO.GetComponent ("OneOnOne_Script");
		oneOnOnescreen.GetAndShowResult (leading,carnum);
	}

	public void showPoliceChase_GO(int theifCaptured){
		createCameraAndShareGameObject ();
		hideControls ();
		policeChaseScreen_GO.gameObject.SetActive (true);
		policeChaseScreen_GO.transform.position = new Vector3 (66, 0.4761617f, 8.419454f);
		
		//Match Score Board Script .
		PoliceChase_Screen policechasescreen = (PoliceChase_Screen)policeChaseScreen_GO.GetComponent ("PoliceChase_Screen");
		policechasescreen.GetAndShowResult (theifCaptured);
	}

	public void showChallenge_GO(bool challengeStatus){
		hideControls ();
		challengeScreen_GO.gameObject.SetActive (true);
		challengeScreen_GO.transform.position = new Vector3 (66, 0.4761617f, 8.419454f);

		//Match Score Board Script .
		Challenge_ScoreBoard challengescoreboard = (Challenge_ScoreBoard)challengeScreen_GO.GetComponent ("Challenge_ScoreBoard");
		challengescoreboard.GetAndShowResult (challengeStatus);
		createCameraAndShareGameObject ();
	}
	
	public void showGameOver_GO(string gameHighscoreName){
		hideControls ();
		//Show Game over board.
		gameOverScreen_GO.gameObject.SetActive (true);
		//Set Its position above the car.
		gameOverScreen_GO.transform.position = new Vector3 (66, 0.4761617f, 8.419454f);

		//Match Score Board Script .
		GameOver_ScoreBoard gameover_scoreboard = (GameOver_ScoreBoard)gameOverScreen_GO.GetComponent ("GameOver_ScoreBoard");
		gameover_scoreboard.GetAndShowResult (gameHighscoreName);
		createCameraAndShareGameObject ();
	}
	
	public void cameraButtonClicked(){
		//Change the camera angle.
		MainCamera_MyScript maincam_script = (MainCamera_MyScript)camera_Obj.GetComponent ("MainCamera_MyScript");
		maincam_script.changeCameraAngle ();
	}
	
	public void checkAndCreateMenuMusic(){
		if (PlayerPrefs.GetInt ("GameMusic", 1) == 1) {
			GameObject[] menu_music_list = GameObject.FindGameObjectsWithTag ("MenuMusic");
			if (menu_music_list.Length < 1)
				Instantiate (menu_music, new Vector3 (0, 0, 0), Quaternion.identity);
		}
	}


	public void playClickSound(){
		// The click sound uses this object's AudioSource and is muted when sound is 0.
		if (sound == 1) {
			GetComponent<AudioSource>().Play();
		}
	}
	
	// Build the GUI
	public void OnGUI () {
		//Disbale Button GUI
		GUI.backgroundColor = Color.clear;
		
		//For Pause Button.
		if (!playerdeath && !gamePaused && showPauseButton && GUI.Button (new Rect (0, 0, pausebtn_size, pausebtn_size), pause_img)) {
			playClickSound();
			pauseButtonClicked();
		}

		//-----------------Pause Menu-----------------------------------
		if (showPauseMenu) {
			//While the pause menu is showing.
			//Show Pause Menu and enable clicking of Pause Menu buttons.

			//Resume Button
			if (GUI.Button (new Rect (Screen.width / 2 - gui_btnwidth/2, Screen.height / 2 - 11*gui_btnheight/4, gui_btnwidth, gui_btnheight), empty_texture)) {
				playClickSound();
				resumeButtonClicked();
			}
			//Restart Button, only when there is no daily bonus.
			if (dailyBonus == 0 && GUI.Button (new Rect (Screen.width / 2 - gui_btnwidth/2, Screen.height / 2 - 5*gui_btnheight/4, gui_btnwidth, gui_btnheight), empty_texture)) {
				playClickSound();
				restartButtonClicked();
			}
			//Options Button
			if (GUI.Button (new Rect (Screen.width / 2 - gui_btnwidth/2, Screen.height / 2 + gui_btnheight/4, gui_btnwidth, gui_btnheight), empty_texture)) {
				playClickSound();
				optionsButtonClicked();
			}
			//Quit Button
			if (GUI.Button (new Rect (Screen.width / 2 - gui_btnwidth/2, Screen.height / 2 + 7*gui_btnheight/4, gui_btnwidth, gui_btnheight), empty_texture)) {
				playClickSound();
				menuButtonClicked();
			}

			pauseMenu_Obj.SetActive(true);
			
		} else {
			pauseMenu_Obj.SetActive(false);
		}
		
		if (showOptionsMenu) {
			//While the options menu is showing.
			//Show Options Menu and enable clicking of Options Menu buttons.

			optionsMenu_Obj.SetActive(true);
			//Music ON/OFF
			if (music == 0) {
				if (GUI.Button (new Rect (Screen.width/2,Screen.height*0.15f,gui_btnheight,gui_btnheight), unchecked_img)) {
					playClickSound();
					music = 1;	//Switch it ON.
					// Switching this setting only saves the pref. The music playing now is left
					// alone until the next create or destroy call.
					PlayerPrefs.SetInt ("GameMusic", 1);
				}
			} else {
				if (GUI.Button (new Rect (Screen.width/2,Screen.height*0.15f,gui_btnheight,gui_btnheight), checked_img)) {
					playClickSound();
					music = 0;	//Switch it OFF.
					PlayerPrefs.SetInt ("GameMusic", 0);
				}
			}
			//sound ON/OFF
			if (sound == 0) {
				if (GUI.Button (new Rect (Screen.width/2,Screen.height*0.3f,gui_btnheight,gui_btnheight), unchecked_img)) {
					playClickSound();
					sound = 1;	//Switch it ON.
					CarControl_MyScript.carControl_Instance.gameSound = sound;
					PlayerPrefs.SetInt ("GameSound", 1);
				}
			} else {
				if (GUI.Button (new Rect (Screen.width/2,Screen.height*0.3f,gui_btnheight,gui_btnheight), checked_img)) {
					playClickSound();
					sound = 0;	//Switch it OFF.
					CarControl_MyScript.carControl_Instance.gameSound = sound;
					PlayerPrefs.SetInt ("GameSound", 0);
				}
			}
			
			//Back Button
			if (GUI.Button (new Rect (Screen.width / 2 - gui_btnwidth/2, Screen.height / 2 + 7*gui_btnheight/4, gui_btnwidth, gui_btnheight), empty_texture)) {
				playClickSound();
				resumeButtonClicked();
			}
			
		} else if (soundtext.GetComponent<GUIText>().enabled == true) {
			//If coming from options menu when we click back.
			optionsMenu_Obj.SetActive(false);
		}
		
		
		//For Resuming countdown.
		
		if (RESUME_BASETIME > 0) {
			
			// Counts down once per real second after Resume; real time is used because
			// Time.timeScale is still 0 here. Example: resume at t=50.0, the count drops from 3 to
			// 2 at about t=51.0, to 0 at about t=53.0, and below zero at about t=54.0, when play
			// restarts.
			if (RESUME_BASETIME+1 < Time.realtimeSinceStartup) {
				RESUME_BASETIME = Time.realtimeSinceStartup;
				//You have passed 1 second so decrease time count.
				resumecount--;
				
			} 
			
			// The first check only updates the digit text. The chain below also handles the "GO
			// !!" step and the final resume.
			if (resumecount == 0) {
			} else {
				resumecount_GUITEXT.enabled=true;
				resumecountShadow_GUITEXT.enabled=true;
				resumecount_GUITEXT.text = System.String.Empty + resumecount;
				resumecountShadow_GUITEXT.text = System.String.Empty + resumecount;
			}
			
			if (resumecount < 0) {
				resumecount_GUITEXT.enabled=false;
				resumecountShadow_GUITEXT.enabled=false;
				startGameFromResume ();
			} else if (resumecount == 0) {
				resumecount_GUITEXT.enabled=true;
				resumecountShadow_GUITEXT.enabled=true;
				resumecount_GUITEXT.text = Language.Get("GO") + " !!";
				resumecountShadow_GUITEXT.text = Language.Get("GO") + " !!";
			} else {
				resumecount_GUITEXT.enabled=true;
				resumecountShadow_GUITEXT.enabled=true;
				resumecount_GUITEXT.text = System.String.Empty + resumecount;
				resumecountShadow_GUITEXT.text = System.String.Empty + resumecount;
			}
		}
	}

	public void fadeOutScreen()
	{	
		fadeObject_script.fadeOutCanvas ();
	}

}

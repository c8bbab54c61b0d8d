/*
 * Runs the home menu. At Start it reads saved settings from PlayerPrefs, applies graphics quality,
 * fades the screen in, spawns the leaderboard and banner prefabs for the platform, sizes and
 * localizes the menu labels, and starts menu music if none is playing. The play, options and
 * remove-ads buttons are drawn as GUITextures, and OnGUI places transparent clickable buttons of
 * the same size over them, plus a column of social and rate buttons on the left. Every scene
 * change follows the same path: a target scene name is saved under the LoadLevel key, the scene
 * named Loading is opened, and the shared fade canvas fades out. Start must run before any click
 * handler, because it sets androidMode, soundEnabled and fadeObject_script.
 */
using UnityEngine;
using System;

[System.Serializable]
public class HomeScreen_MyScript : MonoBehaviour {
	public GameObject home_playtext;
	public GameObject home_optionstext;

	public GameObject home_play;
	public GameObject home_options;
	public Texture home_rate;
	public Texture empty;
	public Texture home_facebook;
	public Texture home_twitter;
	public Texture home_googleplus;

	public GameObject menu_music;
	public AsyncOperation carupgrade_level;

	public GameObject amazonBannerAd;
	public GameObject BannerAd;
	public GameObject iBannerAd;

	public GameObject leaderboard_acheivements_android;
	public GameObject leaderboard_acheivements_ios;
	
	public GameObject gamecenterManager;
	
	
	public FadingCanvasScript fadeObject_script;

	
	public GameObject removeAds_GO;
	public GameObject removeAds_Text;
	public GameObject removeAds_Back;
	
	/// <summary>
	/// Copy of GameSound taken in Start, where 1 means click sounds play. Later changes to the key
	/// are not seen until Start runs again.
	/// </summary>
	private int soundEnabled;
	/// <summary>
	/// Holds the spawned Android leaderboard object so Escape handling can destroy it. It stays
	/// null unless the mode is "Google".
	/// </summary>
	private UnityEngine.Object leaderboard_Android_GO;
	/// <summary>
	/// Compared against "Google" and "Amazon" to choose the ad, leaderboard, rating and billing
	/// path.
	/// </summary>
	private string androidMode;
    public virtual void Awake() {
		// This is written before Start reads the key, so Start gets "Google" unless another script
		// changes the key in between.
		PlayerPrefs.SetString("AndroidMode","Google");
	}
    public virtual void Start() {

		androidMode=PlayerPrefs.GetString("AndroidMode","Google");
		
		soundEnabled=PlayerPrefs.GetInt("GameSound",1);
		
		setGameQualityLevel();
		checkAndSaveDefaultLanguage();
		
	
		// Needs an object tagged FadeObject that carries a FadingCanvasScript. The reference is
		// kept for fadeOutScreen on every scene change.
		GameObject fadingCanvasGo=GameObject.FindGameObjectWithTag("FadeObject");
		fadeObject_script=fadingCanvasGo.GetComponent<FadingCanvasScript>();
		fadeObject_script.fadeInCanvas();
		
		
		
		if(Application.platform==RuntimePlatform.Android){
			createAndroidLeaderboard();
			// The ad flag is stored as a string. A missing key counts as "true", and any other
			// value skips both the banner and the remove-ads button.
			if(PlayerPrefs.GetString("ShowAds","true")=="true"){
				createAndroidAd();
				removeAds_GO.gameObject.SetActive(true);
			}
		}
		else if(Application.platform==RuntimePlatform.IPhonePlayer){
			Instantiate(leaderboard_acheivements_ios, new Vector3(0,0,0), Quaternion.identity);
			if(PlayerPrefs.GetString("ShowAds","true")=="true"){
				Instantiate(iBannerAd, new Vector3(0,0,0), Quaternion.identity);
				removeAds_GO.gameObject.SetActive(true);
			}
		}
		
		
		// Runs only while NewUser is missing or 1, and grants 10000 coins once. GameQuality is
		// saved after setGameQualityLevel has already applied its "Low" default, so Medium first
		// takes effect the next time quality is applied.
		if(PlayerPrefs.GetInt("NewUser",1)==1){ //NewUserIe first time he is logging in
			PlayerPrefs.SetInt("TotalCoins",10000);
			PlayerPrefs.SetInt("NewUser",0);
			PlayerPrefs.SetString("GameQuality","Medium");
		}
		
		
		
		checkAndCreateMenuMusic();
		
		// Both values use integer division. At 1920x1080, widthArc is 320 and heightArc is 90, so
		// play and options become 320 by 99 pixels, and the remove-ads backing is 76.5 high,
		// raised by 11.25.
		int widthArc = (Screen.width / 6);
		int heightArc = (Screen.height / 12);
		home_play.gameObject.GetComponent<GUITexture>().pixelInset = new Rect (0,0,widthArc,1.1f*heightArc);
		home_options.gameObject.GetComponent<GUITexture>().pixelInset = new Rect (0,0,widthArc,1.1f*heightArc);
		removeAds_Back.gameObject.GetComponent<GUITexture>().pixelInset = new Rect (0,0.125f*heightArc,widthArc,0.85f*heightArc);
		
		// Font size follows screen width only: 1920 pixels gives (int)43.2, which is 43.
		home_playtext.GetComponent<GUIText>().fontSize=(int) (Screen.width*0.0225f);
		home_optionstext.GetComponent<GUIText>().fontSize=(int) (Screen.width*0.0225f);
		removeAds_Text.GetComponent<GUIText>().fontSize=(int) (Screen.width*0.0225f);
		
		home_playtext.GetComponent<GUIText>().text=Language.Get("PLAY");
		home_optionstext.GetComponent<GUIText>().text=Language.Get("OPTIONS");
		removeAds_Text.GetComponent<GUIText>().text=Language.Get("REMOVE_ADS");
		
		// Runs last so it can turn off the remove-ads object that the Android branch above
		// switched on.
		checkAndShowRemoveAds();
	}
	
	/// <summary>
	/// Any value other than "Low" or "Medium" falls through to the High settings. Every branch
	/// needs Camera.main to carry a BloomOptimized component. A masterTextureLimit of 3 drops
	/// textures to one eighth of their resolution.
	/// </summary>
	public virtual void setGameQualityLevel (){
		if(PlayerPrefs.GetString("GameQuality","Low")=="Low"){
			QualitySettings.anisotropicFiltering=AnisotropicFiltering.Disable;
			QualitySettings.antiAliasing=0;
			QualitySettings.masterTextureLimit=3;
			Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled=false;
			
		}
		else
		if(PlayerPrefs.GetString("GameQuality","Low")=="Medium"){
			QualitySettings.anisotropicFiltering=AnisotropicFiltering.Enable;
			QualitySettings.antiAliasing=8;
			QualitySettings.masterTextureLimit=0;
			Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled=false;
		}
		else //High
		{
			QualitySettings.anisotropicFiltering=AnisotropicFiltering.Enable;
			QualitySettings.antiAliasing=8;
			QualitySettings.masterTextureLimit=0;

			Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled=true;
		}
	}
	
	/// <summary>
	/// Hides the remove-ads object only on Android in "Amazon" mode. In every other case it keeps
	/// the state Start gave it.
	/// </summary>
	public virtual void checkAndShowRemoveAds (){
		if(Application.platform==RuntimePlatform.Android && androidMode=="Amazon"){
			removeAds_GO.SetActive(false);
		}
	}
	
	public virtual void createAndroidAd (){
		if(androidMode=="Google"){
			Instantiate(BannerAd, new Vector3(0,0,0), Quaternion.identity);
		}
	}
	
	public virtual void createAndroidLeaderboard (){
		if(androidMode=="Amazon"){
			//do nothing
		}
		else if(androidMode=="Google"){
			leaderboard_Android_GO=Instantiate(leaderboard_acheivements_android, new Vector3(0,0,0), Quaternion.identity);
		}
	}
	
	/// <summary>
	/// Opens the store page that matches androidMode. Any other mode opens nothing.
	/// </summary>
	public virtual void rateUsAndroidClicked (){
		if(androidMode=="Amazon"){
			Application.OpenURL ("http://www.amazon.com/gp/mas/dl/android?p=com.example.racinggame");
		}
		else if(androidMode=="Google"){
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.racinggame");
		}
	}
	
	public virtual void checkAndSaveDefaultLanguage (){
		// NILL marks an unset key, so the current language is stored only on the first run and is
		// never overwritten here.
		if(PlayerPrefs.GetString("DefaultLanguage","NILL")=="NILL"){
			PlayerPrefs.SetString("DefaultLanguage",string.Empty+Language.CurrentLanguage());
		}
	}

	public virtual void checkAndCreateMenuMusic (){
		if(PlayerPrefs.GetInt("GameMusic",1)==1){
			// Checks for an existing MenuMusic-tagged object first, so entering this scene while
			// one exists does not start a second copy.
			GameObject[] musicExistsArray=GameObject.FindGameObjectsWithTag("MenuMusic");
			if(musicExistsArray.Length<1){
				Instantiate(menu_music, new Vector3(0,0,0), Quaternion.identity);
			}
		}
	}
    public virtual void Update() {
		// Escape, which Unity also raises for the Android back key, destroys the leaderboard
		// object and then ends the process at once.
		if(Input.GetKeyDown(KeyCode.Escape)){
			checkAndDisconnectPLayService();
			System.Diagnostics.Process.GetCurrentProcess().Kill();
		}
	}
	
	
	public virtual void checkAndDisconnectPLayService (){
		if(Application.platform==RuntimePlatform.Android){
			Destroy(leaderboard_Android_GO);
		}
	}

	
	/// <summary>
	/// Each platform and mode stores its own billing scene name. On other platforms, LoadLevel
	/// keeps whatever value was saved earlier before Loading opens.
	/// </summary>
	public virtual void removeAdsButtonClicked (){
		if(Application.platform==RuntimePlatform.Android && androidMode=="Amazon"){
		
		PlayerPrefs.SetString("LoadLevel", "AmazonBilling");	
		}
		else if(Application.platform==RuntimePlatform.Android && androidMode=="Google"){
			
			PlayerPrefs.SetString("LoadLevel", "BillingImplementationExample");
		}
		else if(Application.platform==RuntimePlatform.IPhonePlayer){
		
		PlayerPrefs.SetString("LoadLevel", "BillingExample_IOS");
		}
		
		Application.LoadLevel("Loading");
		fadeOutScreen();
	}
	
	public virtual void playButtonClicked (){
	PlayerPrefs.SetString("LoadLevel", "CarUpgrade");
	Application.LoadLevel("Loading");
	fadeOutScreen();
	}
	
	public virtual void optionsButtonClicked (){
		PlayerPrefs.SetString("LoadLevel", "Options");
		Application.LoadLevel("Loading");	
		fadeOutScreen();
	}
	
	public virtual void playClickSound (){
		if(soundEnabled==1){
		GetComponent<AudioSource>().Play();
		}
	}
    /// <summary>
    /// With a clear background only the textures show. The play, options and remove-ads buttons use
    /// the empty texture, so they act as invisible hit areas the size of the GUITextures set up in
    /// Start.
    /// </summary>
    public virtual void OnGUI() {
		GUI.backgroundColor=Color.clear;
		int widthArc = (Screen.width / 6);
		int heightArc = (Screen.height / 12);
		
		// Four heightArc squares are stacked at the left edge around mid-height with 5-pixel gaps.
		// Their tops are at H/2-2h-10, H/2-h-5, H/2 and H/2+h+5.
		if(GUI.Button(new Rect(0,Screen.height/2-2*heightArc-10,heightArc,heightArc),home_facebook)){
			playClickSound();
			Application.OpenURL ("https://www.facebook.com/examplegamestudio");
		}
		
		if(GUI.Button(new Rect(0,Screen.height/2-heightArc-5,heightArc,heightArc),home_twitter)){
			playClickSound();
			Application.OpenURL ("https://twitter.com/examplegamestudio");
		}
		
		if(GUI.Button(new Rect(0,Screen.height/2,heightArc,heightArc),home_googleplus)){
			playClickSound();
			Application.OpenURL ("https://plus.google.com/000000000000000000000");
		}
		
		if(GUI.Button(new Rect(0,Screen.height/2+heightArc+5,heightArc,heightArc),home_rate)){
			playClickSound();
			if(Application.platform==RuntimePlatform.Android){
				rateUsAndroidClicked();
			}
			else if(Application.platform==RuntimePlatform.IPhonePlayer){
				Application.OpenURL ("https://itunes.apple.com/us/app/example-racing-game/id0000000000?ls=1&mt=8");
			}
		}
		
		// GUI y counts from the top, so these rectangles end at 80% and 95% of the height. At 1080
		// pixels high, the play area spans y 765 to 864.
		if(GUI.Button(new Rect(Screen.width-widthArc-widthArc/5,Screen.height*0.8f-heightArc*1.1f,widthArc,1.1f*heightArc),empty)){
			playClickSound();
				playButtonClicked();
		}
		if(GUI.Button(new Rect(Screen.width-widthArc-widthArc/5,Screen.height*0.95f-heightArc*1.1f,widthArc,1.1f*heightArc),empty)){
			playClickSound();
			optionsButtonClicked();
				
		}
		
		// This is checked on every GUI pass, so the remove-ads hit area disappears as soon as
		// ShowAds stops being "true".
		if(PlayerPrefs.GetString("ShowAds","true")=="true"){
		if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.95f-heightArc*1.1f,widthArc,1.1f*heightArc),empty)){
			playClickSound();
			removeAdsButtonClicked();

				
		}
		}
	}
	
	/// <summary>
	/// Uses the reference set in Start. Each scene-change handler calls it after
	/// Application.LoadLevel.
	/// </summary>
	public virtual void fadeOutScreen (){
		fadeObject_script.fadeOutCanvas();
		
	}
}

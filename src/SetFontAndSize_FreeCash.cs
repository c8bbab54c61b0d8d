/*
 * Runs the free-cash screen. Start sizes and labels the title, the four reward rows, their buttons
 * and icons, and the back button, then reads which rewards were already claimed and picks each
 * button's texture. OnGUI lays invisible buttons over the four rows. The first click on an
 * unclaimed one opens a page, adds 2000 to TotalCoins, sets its flag and PlayerPrefs key and swaps
 * in the disabled texture, so each reward pays once. The F, T, G and R flags and textures are
 * shared by checkAndEnableButton, updateButtonTextures and OnGUI.
 */
using UnityEngine;

public class SetFontAndSize_FreeCash : MonoBehaviour {

	public GameObject title;

	public GameObject facebook_title;
	public GameObject facebook_btn_text;
	public GameObject facebook_btn_back;

	public GameObject twitter_title;
	public GameObject twitter_btn_text;
	public GameObject twitter_btn_back;

	public GameObject googlePlus_title;
	public GameObject googlePlus_btn_text;
	public GameObject googlePlus_btn_back;

	public GameObject rateus_title;
	public GameObject rateus_btn_text;
	public GameObject rateus_btn_back;

	public GameObject back_text;
	public GameObject back_back;

	public GameObject facebook;
	public GameObject twitter;
	public GameObject gplus;
	public GameObject store;

	public Texture enable_texture;
	public Texture disable_texture;

	public Texture F_texture;
	public Texture T_texture;
	public Texture G_texture;
	public Texture R_texture;
	
	public bool F_liked;
	public bool T_liked;
	public bool G_liked;
	public bool R_liked;

	public Texture googleplay_icon;
	public Texture appstore_icon;

	public Texture empty_texture;
	
	int soundEnabled;
	
	string androidMode;

	// Use this for initialization
	virtual public void Start () {
		
		androidMode = PlayerPrefs.GetString("AndroidMode", "Google");
		
		soundEnabled = PlayerPrefs.GetInt("GameSound", 1);

		title.GetComponent<GUIText>().text = Language.Get("FREE_CASH");
		title.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.03f);

		float twofield_title_size = Screen.width*0.019f;
		
		facebook_title.GetComponent<GUIText>().fontSize = (int)twofield_title_size;
		twitter_title.GetComponent<GUIText>().fontSize = (int)twofield_title_size;
		googlePlus_title.GetComponent<GUIText>().fontSize = (int)twofield_title_size;
		rateus_title.GetComponent<GUIText>().fontSize = (int)twofield_title_size;

		// The 2000 shown here matches the amount Add2000Cash pays.
		facebook_title.GetComponent<GUIText>().text = Language.Get("CASH")+": 2000";
		twitter_title.GetComponent<GUIText>().text = Language.Get("CASH")+": 2000";
		googlePlus_title.GetComponent<GUIText>().text = Language.Get("CASH")+": 2000";
		rateus_title.GetComponent<GUIText>().text = Language.Get("CASH")+": 2000";

		setButtonTextSizeAndPosition();
		setBackButtonPosition();
		setStoreIconSizes();

		// Must run before updateButtonTextures, which copies the textures chosen here onto the
		// button backs.
		checkAndEnableButton();
		
		updateButtonTextures();
	}

	virtual public void checkAndEnableButton()
	{
		// A key value of 1 marks the reward as claimed; any other value, including the default 0,
		// leaves it available.
		if(PlayerPrefs.GetInt("Facebook_Like", 0) == 1)			//already liked
		{
			F_liked = true;
			F_texture = disable_texture;
		}
		else												//not yet liked
		{
			F_liked = false;
			F_texture = enable_texture;
		}

		if(PlayerPrefs.GetInt("Twitter_Like", 0) == 1)			//already liked
		{
			T_liked = true;
			T_texture = disable_texture;
		}
		else												//not yet liked
		{
			T_liked = false;
			T_texture = enable_texture;
		}

		if(PlayerPrefs.GetInt("GooglePlus_Like", 0) == 1)			//already liked
		{
			G_liked = true;
			G_texture = disable_texture;
		}
		else												//not yet liked
		{
			G_liked = false;
			G_texture = enable_texture;
		}

		// The R flag uses its own key, which OnGUI sets to 1 after paying out, as it does for the
		// other three.
		if(PlayerPrefs.GetInt("Instagram_Like", 0) == 1)			//already liked
		{
			R_liked = true;
			R_texture = disable_texture;
		}
		else												//not yet liked
		{
			R_liked = false;
			R_texture = enable_texture;
		}

	}
	
	virtual public void Update () {

		if(Input.GetKeyDown(KeyCode.Escape)) {
			backButtonClicked();
		}
	}

	virtual public void backButtonClicked()
	{
		// Going back always plays the click sound, whether triggered by Escape or by the on-screen
		// button.
		playClickSound();
		
		PlayerPrefs.SetString("LoadLevel", "CarUpgrade");
		Application.LoadLevel("Loading");
	}

	/// <summary>
	/// Must be called again after any flag change; OnGUI does so right after swapping a texture.
	/// </summary>
	virtual public void updateButtonTextures()
	{
		facebook_btn_back.GetComponent<GUITexture>().texture = F_texture;
		twitter_btn_back.GetComponent<GUITexture>().texture = T_texture;
		googlePlus_btn_back.GetComponent<GUITexture>().texture = G_texture;
		rateus_btn_back.GetComponent<GUITexture>().texture = R_texture;
	}

	virtual public void setStoreIconSizes()
	{
		// Square icons at 6 percent of screen height, centered on their positions by the negative
		// half-size offsets; at 720 px high they are 43.2 px.
		float icon_size = Screen.height * 0.06f;
		
		facebook.GetComponent<GUITexture>().pixelInset = new Rect(-icon_size/2, -icon_size/2, icon_size, icon_size);
		twitter.GetComponent<GUITexture>().pixelInset = new Rect(-icon_size/2, -icon_size/2, icon_size, icon_size);
		gplus.GetComponent<GUITexture>().pixelInset = new Rect(-icon_size/2, -icon_size/2, icon_size, icon_size);
		store.GetComponent<GUITexture>().pixelInset = new Rect(-icon_size/2, -icon_size/2, icon_size, icon_size);
	}

	virtual public void setBackButtonPosition()
	{
		int backButtonWidth = Screen.width/6;
		int backButtonHeight = Screen.height/12;

		back_text.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.0225f);
		back_text.GetComponent<GUIText>().text = Language.Get("BACK");

		back_back.GetComponent<GUITexture>().pixelInset = new Rect(0,0,backButtonWidth, 1.1f*backButtonHeight);
	}

	virtual public void setButtonTextSizeAndPosition()
	{
		int fontsize = (int)(Screen.width*0.0175f);
		
		// Screen.height/12 divides as integers before conversion to float. At 1280x720 the button
		// backs are 170.4 by 48 px.
		int btnWidth = Screen.width/6;
		float btnHeight = Screen.height/12;

		facebook_btn_text.GetComponent<GUIText>().fontSize = fontsize;
		facebook_btn_text.GetComponent<GUIText>().text = Language.Get("LIKE_US");
		facebook_btn_back.GetComponent<GUITexture>().pixelInset = new Rect(0,0,0.80f*btnWidth, 0.8f*btnHeight);

		twitter_btn_text.GetComponent<GUIText>().fontSize = fontsize;
		twitter_btn_text.GetComponent<GUIText>().text = Language.Get("FOLLOW_US");
		twitter_btn_back.GetComponent<GUITexture>().pixelInset = new Rect(0,0,0.80f*btnWidth, 0.8f*btnHeight);
		
		googlePlus_btn_text.GetComponent<GUIText>().fontSize = fontsize;
		googlePlus_btn_text.GetComponent<GUIText>().text = Language.Get("LIKE_US");
		googlePlus_btn_back.GetComponent<GUITexture>().pixelInset = new Rect(0,0,0.80f*btnWidth, 0.8f*btnHeight);

		rateus_btn_text.GetComponent<GUIText>().fontSize = fontsize;
		rateus_btn_text.GetComponent<GUIText>().text = Language.Get("FOLLOW_US");
		rateus_btn_back.GetComponent<GUITexture>().pixelInset = new Rect(0,0,0.80f*btnWidth, 0.8f*btnHeight);

	}
	
	virtual public void Add2000Cash()
	{
		// Reads, adds and writes back, so the new total is persisted at once. In C#'s default
		// unchecked arithmetic, a total above int.MaxValue minus 2000 wraps negative.
		int totalcash = PlayerPrefs.GetInt("TotalCoins", 0);
		totalcash = totalcash + 2000;
		
		PlayerPrefs.SetInt("TotalCoins", totalcash);
	}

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

		// Screen.width/6 divides as integers before becoming a float, but btnHeight then keeps its
		// fraction: 200/3 gives 66.67.
		float btnWidth = Screen.width/6;
		float btnHeight = btnWidth/3;


		float field_height = 0.9f*Screen.height - Screen.width/24;


		// Four buttons of width w/8 with half-width gaps, at x = offset, 3offset+icon,
		// 5offset+2icon and 7offset+3icon. At 1280 px wide that is 80, 320, 560 and 800, each 160
		// px square at y 200.
		float icon_size = Screen.width/8;
		float offset = icon_size/2;
		int field_startY = 0;

		if (GUI.Button (new Rect(offset, field_startY + 2.5f*offset, icon_size, icon_size), empty_texture)) 
		{
			// Once claimed, the button does nothing, not even the click sound.
			if(!F_liked)
			{
				playClickSound();

				Application.OpenURL("https://www.facebook.com/examplestudio");

				// Cash is added before the flag is set. The PlayerPrefs key written last is what
				// keeps the reward claimed after a restart.
				Add2000Cash();

				// The button takes the disabled texture at once.
				F_liked = true;
				F_texture = disable_texture;
				updateButtonTextures();
				PlayerPrefs.SetInt("Facebook_Like", 1);
			}
		}

		if (GUI.Button (new Rect(3*offset + icon_size, field_startY + 2.5f*offset, icon_size, icon_size), empty_texture)) 
		{
			if(!T_liked)
			{
				playClickSound();

				Application.OpenURL("https://twitter.com/examplestudio");

				Add2000Cash();
				
				T_liked = true;
				T_texture = disable_texture;
				updateButtonTextures();
				PlayerPrefs.SetInt("Twitter_Like", 1);
			}
		}

		if (GUI.Button (new Rect(5*offset + 2*icon_size, field_startY + 2.5f*offset, icon_size, icon_size), empty_texture)) 
		{
			if(!G_liked)
			{
				playClickSound();

				Application.OpenURL("https://plus.google.com/000000000000000000000");

				Add2000Cash();
				
				G_liked = true;
				G_texture = disable_texture;
				updateButtonTextures();
				PlayerPrefs.SetInt("GooglePlus_Like", 1);
			}
		}

		if (GUI.Button (new Rect(7*offset + 3*icon_size, field_startY + 2.5f*offset, icon_size, icon_size), empty_texture)) 
		{
			if(!R_liked)
			{
				playClickSound();

				Application.OpenURL("https://i.instagram.com/examplestudio/");

				Add2000Cash();
				
				R_liked = true;
				R_texture = disable_texture;
				updateButtonTextures();
				PlayerPrefs.SetInt("Instagram_Like", 1);
			}
		}


		// At 1200x800 this back button is at x 40, y 670, measuring 200 by 100 px, since btnHeight
		// keeps its fraction here.
		if (GUI.Button (new Rect(btnWidth/5, field_height, btnWidth, 1.5f*btnHeight), empty_texture)) 
		{
			backButtonClicked();			
		}
	}

}

/*
 * Runs the options screen. Start reads saved settings from PlayerPrefs, and OnGUI draws them as
 * image buttons every GUI pass. Each click writes its setting back at once. The traffic, quality,
 * controls and language rows take their images from private texture fields: each click handler
 * saves a key and then calls the matching update method, which recomputes those fields from
 * PlayerPrefs. The music, sound and acceleration toggles keep their state in public fields
 * instead. Changing the language reloads this scene, and the back action hands off to the Loading
 * scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Options_MyScript : MonoBehaviour
{
    /// <summary>
    /// The checked and unchecked images are shared by the music, sound, acceleration, traffic,
    /// quality and language boxes; only the controls row has its own pair.
    /// </summary>
    public Texture unchecked_img;
    public Texture checked_img;
    public Texture tilt_unchecked_img;
    public Texture button_checked_img;
    public Texture tilt_checked_img;
    public Texture button_unchecked_img;
    public Texture home_empty;
    /// <summary>
    /// Each holds 0 or 1, mirroring GameMusic or GameSound; OnGUI picks the box image from it and
    /// flips it on click.
    /// </summary>
    public int music;
    public int sound;
    public GameObject menu_music;
    public FadingCanvasScript fadeObject_script;
    /// <summary>
    /// These are set only by the update*Checkboxes methods, and OnGUI draws whatever they hold, so
    /// a saved choice shows only after its update method runs.
    /// </summary>
    private Texture default_lang_left;
    private Texture english_lang_right;
    private Texture opp_traffic_left;
    private Texture opp_traffic_right;
    private Texture quality_high;
    private Texture quality_medium;
    private Texture quality_low;
    private Texture controls_tilt_texture;
    private Texture controls_button_texture;
    public GameObject music_text;
    public GameObject sound_text;
    public GameObject oppo_traff_text;
    public GameObject controls_text;
    public GameObject language_text;
    public GameObject quality_text;
    public GameObject autoAcceleration;
    public GameObject oppo_traff_left_text;
    public GameObject oppo_traff_right_text;
    public GameObject quality_high_text;
    public GameObject quality_medium_text;
    public GameObject quality_low_text;
    public GameObject default_lang;
    public GameObject english_lang;
    public GameObject back_text;
    public GameObject back_backgd;
    public GameObject title;
    /// <summary>
    /// Set to true when the saved default language is "EN"; the language row is then hidden and
    /// OnGUI skips its two buttons.
    /// </summary>
    public bool englishDefault;
    /// <summary>
    /// Holds "Manual" or "Automatic"; OnGUI tests only for "Manual", so any other stored text is
    /// drawn as checked.
    /// </summary>
    public string autoAccel;
    private int soundEnabled;

    // Constructor
    public Options_MyScript()
    {
    }

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    public virtual void Start()
    {
        // Needs a scene object tagged FadeObject that carries a FadingCanvasScript; the reference
        // is kept for fadeOutScreen.
        GameObject fadeObject = GameObject.FindGameObjectWithTag("FadeObject");
        fadeObject_script = (FadingCanvasScript)fadeObject.GetComponent("FadingCanvasScript");
        fadeObject_script.fadeInCanvas();

        // soundEnabled gates the click sound; the sound toggle below keeps it in step.
        soundEnabled = PlayerPrefs.GetInt("GameSound", 1);
        // Both keys default to 1, so with no saved value music and sound start switched on.
        music = PlayerPrefs.GetInt("GameMusic", 1);
        sound = PlayerPrefs.GetInt("GameSound", 1);
        autoAccel = PlayerPrefs.GetString("AccelerationType", "Manual");
        // These calls fill the texture fields before OnGUI first draws them.
        updateOppoTrafficCheckboxes();
        updateQualityCheckboxes();
        updateControlsCheckboxes();
        setTextSizes();
        setTexts();
        // The title is twice the body text size: at 1280 pixels wide, 1280 * 0.04 = 51.2, which is
        // truncated to 51.
        title.GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.04f);
        title.GetComponent<GUIText>().text = Language.Get("OPTIONS");

        // The "NILL" fallback never equals "EN", so with no saved default the language row stays
        // visible.
        if (PlayerPrefs.GetString("DefaultLanguage", "NILL") == "EN")
        {
            default_lang.SetActive(false);
            english_lang.SetActive(false);
            language_text.SetActive(false);
            englishDefault = true;
        }
        else
        {
            englishDefault = false;
            // The language textures are assigned only on this branch; when englishDefault is true
            // they stay unset, but OnGUI never draws them.
            updateLanguageCheckboxes();
        }
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Escape is also the hardware back key on Android.
        if (Input.GetKeyDown(KeyCode.Escape))
            backButtonClicked();
    }

    /// <summary>
    /// Every label comes from Language.Get for the current language, which is why the language
    /// handlers reload the scene rather than update the labels in place.
    /// </summary>
    public virtual void setTexts()
    {
        music_text.GetComponent<GUIText>().text = Language.Get("MUSIC");
        sound_text.GetComponent<GUIText>().text = Language.Get("SOUND");
        oppo_traff_text.GetComponent<GUIText>().text = Language.Get("OPPOSITE_TRAFFIC");
        controls_text.GetComponent<GUIText>().text = Language.Get("CONTROLS");
        language_text.GetComponent<GUIText>().text = Language.Get("LANGUAGE");
        quality_text.GetComponent<GUIText>().text = Language.Get("QUALITY");
        oppo_traff_left_text.GetComponent<GUIText>().text = Language.Get("LEFT");
        oppo_traff_right_text.GetComponent<GUIText>().text = Language.Get("RIGHT");
        quality_high_text.GetComponent<GUIText>().text = Language.Get("HIGH");
        quality_medium_text.GetComponent<GUIText>().text = Language.Get("MEDIUM");
        quality_low_text.GetComponent<GUIText>().text = Language.Get("LOW");
        default_lang.GetComponent<GUIText>().text = Language.Get("DEFAULT");
        english_lang.GetComponent<GUIText>().text = Language.Get("ENGLISH");
        autoAcceleration.GetComponent<GUIText>().text = Language.Get("AUTO_ACCELERATION");
        back_text.GetComponent<GUIText>().text = Language.Get("BACK");
    }

    public virtual void updateQualityCheckboxes()
    {
        // A missing key counts as "Low"; any value other than "Low" or "Medium", such as "High",
        // checks the high box.
        if (PlayerPrefs.GetString("GameQuality", "Low") == "Low")
        {
            quality_low = checked_img;
            quality_medium = unchecked_img;
            quality_high = unchecked_img;
        }
        else if (PlayerPrefs.GetString("GameQuality", "Low") == "Medium")
        {
            quality_low = unchecked_img;
            quality_medium = checked_img;
            quality_high = unchecked_img;
        }
        else
        {
            quality_low = unchecked_img;
            quality_medium = unchecked_img;
            quality_high = checked_img;
        }
    }

    public virtual void setTextSizes()
    {
        // Body text is 2% of the screen width, truncated by the casts: 1280 * 0.02 = 25.6, so 25.
        float fontSize = 0.02f * Screen.width;

        music_text.GetComponent<GUIText>().fontSize = (int)fontSize;
        sound_text.GetComponent<GUIText>().fontSize = (int)fontSize;
        oppo_traff_text.GetComponent<GUIText>().fontSize = (int)fontSize;
        controls_text.GetComponent<GUIText>().fontSize = (int)fontSize;
        language_text.GetComponent<GUIText>().fontSize = (int)fontSize;
        quality_text.GetComponent<GUIText>().fontSize = (int)fontSize;
        oppo_traff_left_text.GetComponent<GUIText>().fontSize = (int)fontSize;
        oppo_traff_right_text.GetComponent<GUIText>().fontSize = (int)fontSize;
        quality_high_text.GetComponent<GUIText>().fontSize = (int)fontSize;
        quality_medium_text.GetComponent<GUIText>().fontSize = (int)fontSize;
        quality_low_text.GetComponent<GUIText>().fontSize = (int)fontSize;
        default_lang.GetComponent<GUIText>().fontSize = (int)fontSize;
        english_lang.GetComponent<GUIText>().fontSize = (int)fontSize;
        autoAcceleration.GetComponent<GUIText>().fontSize = (int)fontSize;

        // Integer division: 1280x720 gives 213 and 60, so the back background is 213 by 66 pixels.
        int width = Screen.width / 6;
        int height = Screen.height / 12;

        // 1280 * 0.0225 = 28.8, so the back label uses size 28.
        back_text.GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.0225f);
        back_backgd.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, width, 1.1f * height);
    }

    public virtual void createGameMusic()
    {
        // Music is spawned only when no MenuMusic-tagged object exists, so switching music back on
        // never stacks a second copy.
        var menuMusic = GameObject.FindGameObjectsWithTag("MenuMusic");
        if (menuMusic.Length < 1)
            Instantiate(menu_music, new Vector3(0, 0, 0), Quaternion.identity);
    }

    public virtual void destroyGameMusic()
    {
        var menuMusic = GameObject.FindGameObjectsWithTag("MenuMusic");
        // Removes every MenuMusic-tagged object, including one carried over from another scene.
        for (int i = 0; i < menuMusic.Length; i++)
            Destroy(menuMusic[i]);
    }

    public virtual void updateLanguageCheckboxes()
    {
        // The default box is checked when the active language's name equals the saved default
        // code; otherwise the English box is checked.
        if (Language.CurrentLanguage().ToString() == PlayerPrefs.GetString("DefaultLanguage", "NILL"))
        {
            default_lang_left = checked_img;
            english_lang_right = unchecked_img;
        }
        else
        {
            default_lang_left = unchecked_img;
            english_lang_right = checked_img;
        }
    }

    public virtual void updateControlsCheckboxes()
    {
        // The missing-key fallback is "TILT"; any other value, such as "BUTTONS", checks the
        // button image.
        if (PlayerPrefs.GetString("ControlType", "TILT") == "TILT")
        {
            controls_tilt_texture = tilt_checked_img;
            controls_button_texture = button_unchecked_img;
        }
        else
        {
            controls_tilt_texture = tilt_unchecked_img;
            controls_button_texture = button_checked_img;
        }
    }

    public virtual void updateOppoTrafficCheckboxes()
    {
        // A missing key counts as "LeftSide"; any other stored value checks the right box.
        if (PlayerPrefs.GetString("OppositeTraffic", "LeftSide") == "LeftSide")
        {
            opp_traffic_left = checked_img;
            opp_traffic_right = unchecked_img;
        }
        else
        {
            opp_traffic_left = unchecked_img;
            opp_traffic_right = checked_img;
        }
    }

    public virtual void defaultLangClicked()
    {
        // Switches the language, then reloads this scene so Start runs again and setTexts picks up
        // the new strings.
        Language.SwitchLanguage(PlayerPrefs.GetString("DefaultLanguage", "NILL"));
        Application.LoadLevel(Application.loadedLevel);
    }

    public virtual void englishLangClicked()
    {
        Language.SwitchLanguage("EN");
        Application.LoadLevel(Application.loadedLevel);
    }

    public virtual void oppositeTrafficLeftClicked()
    {
        PlayerPrefs.SetString("OppositeTraffic", "LeftSide");
        updateOppoTrafficCheckboxes();
    }

    public virtual void oppositeTrafficRightClicked()
    {
        PlayerPrefs.SetString("OppositeTraffic", "RightSide");
        updateOppoTrafficCheckboxes();
    }

    public virtual void tiltControlClicked()
    {
        PlayerPrefs.SetString("ControlType", "TILT");
        updateControlsCheckboxes();
    }

    public virtual void buttonControlClicked()
    {
        PlayerPrefs.SetString("ControlType", "BUTTONS");
        updateControlsCheckboxes();
    }

    public virtual void backButtonClicked()
    {
        // Stores the target scene name under LoadLevel before switching to the Loading scene.
        PlayerPrefs.SetString("LoadLevel", "HomeScreen");
        Application.LoadLevel("Loading");
        fadeOutScreen();
    }

    public virtual void playClickSound()
    {
        // This checks soundEnabled rather than sound, although the toggle in OnGUI sets both
        // together.
        if (soundEnabled == 1)
        {
            GetComponent<AudioSource>().Play();
        }
    }

    public virtual void highQualityClicked()
    {
        PlayerPrefs.SetString("GameQuality", "High");
        updateQualityCheckboxes();
    }

    public virtual void lowQualityClicked()
    {
        PlayerPrefs.SetString("GameQuality", "Low");
        updateQualityCheckboxes();
    }

    public virtual void mediumQualityClicked()
    {
        PlayerPrefs.SetString("GameQuality", "Medium");
        updateQualityCheckboxes();
    }

    // OnGUI is called for rendering and handling GUI events
    public virtual void OnGUI()
    {
        // A clear background leaves only each button's texture visible.
        GUI.backgroundColor = Color.clear;

        // The sizes use integer division before the floats are assigned. At 1280 wide: width is
        // 213, height is 213 / 3 = 71, and smallerSquareSize is 213 / 5 = 42.
        int width = Screen.width / 6;
        float height = width / 3;
        float smallerSquareSize = width / 5;

        // At 1280x720 the home button sits at x = 42, y = 648 - 53 = 595, and is 213 by 106.5
        // pixels.
        if (GUI.Button(new Rect(smallerSquareSize, 0.9f * Screen.height - Screen.width / 24, width, 1.5f * height), home_empty))
        {
            playClickSound();
            backButtonClicked();
        }

        // Each toggle row is centred on a fixed fraction of the screen height (0.2, 0.3, 0.4) by
        // subtracting half the box size.
        if (music == 0)
        {
            if (GUI.Button(new Rect(Screen.width / 2, Screen.height * 0.2f - height / 2, height, height), unchecked_img))
            {
                playClickSound();
                // The field and PlayerPrefs are updated together so the next GUI pass draws the
                // new image and the choice is saved.
                music = 1;
                PlayerPrefs.SetInt("GameMusic", 1);
                createGameMusic();
            }
        }
        else
        {
            if (GUI.Button(new Rect(Screen.width / 2, Screen.height * 0.2f - height / 2, height, height), checked_img))
            {
                playClickSound();
                music = 0;
                PlayerPrefs.SetInt("GameMusic", 0);
                destroyGameMusic();
            }
        }

        if (sound == 0)
        {
            if (GUI.Button(new Rect(Screen.width / 2, Screen.height * 0.3f - height / 2, height, height), unchecked_img))
            {
                // The click plays before soundEnabled changes, so switching sound on is silent and
                // switching it off still clicks.
                playClickSound();
                sound = soundEnabled = 1;
                PlayerPrefs.SetInt("GameSound", 1);
            }
        }
        else
        {
            if (GUI.Button(new Rect(Screen.width / 2, Screen.height * 0.3f - height / 2, height, height), checked_img))
            {
                playClickSound();
                sound = soundEnabled = 0;
                PlayerPrefs.SetInt("GameSound", 0);
            }
        }

        if (autoAccel == "Manual")
        {
            if (GUI.Button(new Rect(Screen.width / 2, Screen.height * 0.4f - height / 2, height, height), unchecked_img))
            {
                playClickSound();
                autoAccel = "Automatic";
                PlayerPrefs.SetString("AccelerationType", "Automatic");
            }
        }
        else
        {
            if (GUI.Button(new Rect(Screen.width / 2, Screen.height * 0.4f - height / 2, height, height), checked_img))
            {
                playClickSound();
                autoAccel = "Manual";
                PlayerPrefs.SetString("AccelerationType", "Manual");
            }
        }

        // Choice columns sit at 0.5, 0.65 and 0.8 of the screen width; the highlight comes from
        // the texture fields, not from this method.
        if (GUI.Button(new Rect(Screen.width / 2, Screen.height * 0.5f - height / 2, height, height), opp_traffic_left))
        {
            playClickSound();
            oppositeTrafficLeftClicked();
        }

        if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.5f - height / 2, height, height), opp_traffic_right))
        {
            playClickSound();
            oppositeTrafficRightClicked();
        }

        if (GUI.Button(new Rect(Screen.width / 2, Screen.height * 0.6f - height / 2, height, height), quality_high))
        {
            playClickSound();
            highQualityClicked();
        }

        if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.6f - height / 2, height, height), quality_medium))
        {
            playClickSound();
            mediumQualityClicked();
        }

        if (GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * 0.6f - height / 2, height, height), quality_low))
        {
            playClickSound();
            lowQualityClicked();
        }

        // The control buttons are drawn at twice the checkbox size.
        if (GUI.Button(new Rect(Screen.width / 2, Screen.height * 0.65f - height / 2, 2 * height, 2 * height), controls_tilt_texture))
        {
            playClickSound();
            tiltControlClicked();
        }

        if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.65f - height / 2, 2 * height, 2 * height), controls_button_texture))
        {
            playClickSound();
            buttonControlClicked();
        }

        // Both language buttons reload the scene, so their highlight is refreshed through Start.
        if (!englishDefault)
        {
            if (GUI.Button(new Rect(Screen.width / 2, Screen.height * 0.85f - height / 2, height, height), default_lang_left))
            {
                playClickSound();
                defaultLangClicked();
            }

            if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.85f - height / 2, height, height), english_lang_right))
            {
                playClickSound();
                englishLangClicked();
            }
        }
    }

    /// <summary>
    /// Uses the fader found in Start; calling this before Start has run would hit an unset
    /// reference.
    /// </summary>
    public virtual void fadeOutScreen()
    {
        (fadeObject_script).fadeOutCanvas();
    }
}

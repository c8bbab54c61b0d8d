/*
 * Lets the player choose one-way or two-way endless play. Start reads the sound setting, fades the
 * tagged canvas in, shows the coin total and places the back label. OnGUI draws an invisible back
 * button and two square mode buttons. Either mode button stores DriveDirections 1 or 2, clears
 * DailyBonus, sets the Day atmosphere and switches to the Loading scene with PlayGame as the
 * target.
 */
using System;
using UnityEngine;

[Serializable]
public class SelectEnlessMode : MonoBehaviour
{
    public Texture select_oneway;
    public Texture select_twoway;
    public Texture empty_texture;
    public GameObject back_text;
    public GameObject back_back;
    public GameObject totalcoins;
    public int btnheight;
    public int btnwidth;
    private int soundEnabled;
    public FadingCanvasScript fadeObject_script;

    public virtual void Start()
    {
        soundEnabled = PlayerPrefs.GetInt("GameSound", 1);
        GameObject fadeObject = GameObject.FindGameObjectWithTag("FadeObject");
        fadeObject_script = (FadingCanvasScript)fadeObject.GetComponent("FadingCanvasScript");
        fadeObject_script.fadeInCanvas();
        btnwidth = Screen.width / 6;
        btnheight = btnwidth / 3;
        // The balance is shown with no dollar sign, for example ": 12000".
        totalcoins.gameObject.GetComponent<GUIText>().text = Language.Get("TOTAL_CASH") + ": " + PlayerPrefs.GetInt("TotalCoins", 0);
        setBackPosition();
    }

    public virtual void Update()
    {
        // Escape leaves through backButtonClicked and skips the click sound.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            backButtonClicked();
        }
    }

    public virtual void setBackPosition()
    {
        int backBtnWidth = Screen.width / 6;
        int backBtnHeight = Screen.height / 12;
        back_text.GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.0225f);
        back_text.GetComponent<GUIText>().text = Language.Get("BACK");
        back_back.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, backBtnWidth, 1.1f * backBtnHeight);
    }

    public virtual void backButtonClicked()
    {
        PlayerPrefs.SetString("LoadLevel", "SelectGameMode");
        Application.LoadLevel("Loading");
        fadeOutScreen();
    }

    public virtual void playClickSound()
    {
        if (soundEnabled == 1)
        {
            GetComponent<AudioSource>().Play();
        }
    }

    public virtual void OnGUI()
    {
        GUI.backgroundColor = Color.clear;
        // Sizes are recomputed on each call from the screen width instead of taken from the
        // btnwidth fields. backBtnWidth / 3 is integer division before the float, so a 1280-wide
        // screen gives 213 and 71.
        int backBtnWidth = Screen.width / 6;
        float backBtnHeight = backBtnWidth / 3;
        if (GUI.Button(new Rect(backBtnWidth / 5, 0.9f * Screen.height - Screen.width / 24, backBtnWidth, 1.5f * backBtnHeight), empty_texture))
        {
            playClickSound();
            backButtonClicked();
        }

        // One-way starts at width/2 - bw and two-way at width/2, so the two squares touch at the
        // centre. On a 1200-wide screen they span 400-600 and 600-800.
        if (GUI.Button(new Rect(Screen.width / 2 - backBtnWidth / 2 - backBtnWidth / 2, Screen.height / 2 - backBtnWidth, backBtnWidth, backBtnWidth), select_oneway))
        {
            playClickSound();
            PlayerPrefs.SetInt("DriveDirections", 1);
            // Both buttons clear DailyBonus before the level loads.
            PlayerPrefs.SetInt("DailyBonus", 0);
            PlayerPrefs.SetString("Atmosphere", "Day");
            PlayerPrefs.SetString("LoadLevel", "PlayGame");
            Application.LoadLevel("Loading");
            fadeOutScreen();
        }

        if (GUI.Button(new Rect(Screen.width / 2 + backBtnWidth / 2 - backBtnWidth / 2, Screen.height / 2 - backBtnWidth, backBtnWidth, backBtnWidth), select_twoway))
        {
            playClickSound();
            PlayerPrefs.SetInt("DriveDirections", 2);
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

/*
 * Runs the atmosphere selection screen. Start reads the sound setting and the four purchase flags
 * from PlayerPrefs, fades the tagged canvas in, sizes the buttons from the screen width, fills the
 * coin and high-score labels, places the price labels and runs the four unlock methods. On every
 * call while the confirm popup is hidden, OnGUI draws one button per atmosphere. A flag of 1
 * stores the chosen atmosphere and switches to the Loading scene; otherwise it opens a purchase
 * prompt. The *PurchaseConfirm methods take coins from the shared TotalCoins key and then call the
 * matching unlock method, which saves the flag and hides the price label.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[Serializable]
public class SelectAtmosphere_MyScript : MonoBehaviour
{
    /// <summary>
    /// Icon textures for the five atmosphere buttons in OnGUI. lock_image is drawn on the lock
    /// buttons of unpurchased modes, and empty_texture is the face of the invisible back button.
    /// </summary>
    public Texture select_day;
    public Texture select_desert;
    public Texture select_snow;
    public Texture select_night;
    public Texture select_rain;
    public Texture lock_image;
    public Texture empty_texture;
    public GameObject totalcoins;
    /// <summary>
    /// These mirror the PlayerPrefs purchase flags. A value of 1 lets the mode's button start a
    /// game, and 0 draws a lock button and sends clicks to the purchase prompt.
    /// </summary>
    public int desertModePurchased;
    public int snowModePurchased;
    public int nightModePurchased;
    public int rainModePurchased;
    public GameObject day_highscore;
    public GameObject desert_highscore;
    public GameObject snow_highscore;
    public GameObject night_highscore;
    public GameObject rain_highscore;
    /// <summary>
    /// Price labels. Start moves them vertically and the unlock methods hide them, while OnGUI
    /// activates each one again on every call where its flag is 0.
    /// </summary>
    public GameObject desert_PriceGO;
    public GameObject snow_PriceGO;
    public GameObject night_PriceGO;
    public GameObject rain_PriceGO;
    /// <summary>
    /// Both are overwritten in Start. btnwidth is a sixth of the screen width and btnheight a third
    /// of that, both as integers; a 1280-pixel-wide screen gives 213 and 71.
    /// </summary>
    public int btnheight;
    public int btnwidth;
    public GameObject back_text;
    public GameObject back_back;
    public GameObject toastMessage;
    public GameObject BannerAd;
    public GameObject iBannerAd;
    public GameObject gui_GO;
    public FadingCanvasScript fadeObject_script;
    public ConfirmPopUp_Script confirmPopUp_Script;
    public GameObject PopUp_GO;
    /// <summary>
    /// GameSound is read once in Start, so playClickSound does not see changes to the setting made
    /// later on this screen.
    /// </summary>
    private int soundEnabled;

    public virtual void Start()
    {
        soundEnabled = PlayerPrefs.GetInt("GameSound", 1);
        // OnGUI reads popUpShowing from this script on every call, so this lookup on PopUp_GO has
        // to succeed first.
        confirmPopUp_Script = (ConfirmPopUp_Script)PopUp_GO.GetComponent("ConfirmPopUp_Script");
        desertModePurchased = PlayerPrefs.GetInt("DesertModePurchased", 0);
        snowModePurchased = PlayerPrefs.GetInt("SnowModePurchased", 0);
        nightModePurchased = PlayerPrefs.GetInt("NightModePurchased", 0);
        rainModePurchased = PlayerPrefs.GetInt("RainModePurchased", 0);
        // Requires an object tagged FadeObject that carries FadingCanvasScript. fadeOutScreen
        // reuses this reference on every exit from the screen.
        GameObject fadeObject = GameObject.FindGameObjectWithTag("FadeObject");
        fadeObject_script = (FadingCanvasScript)fadeObject.GetComponent("FadingCanvasScript");
        fadeObject_script.fadeInCanvas();
        // These sizes must be set before setBackPosition and OnGUI, because both lay out from
        // btnwidth.
        btnwidth = Screen.width / 6;
        btnheight = btnwidth / 3;
        updateTotalCoinsText();
        setHighScores();
        setGameModePricePosition();
        setBackPosition();
        // Each unlock call writes its flag as 1, reads it back into the field and hides the price
        // label, so all four fields hold 1 once Start returns.
        unlockDesertMode();
        unlockSnowMode();
        unlockNightMode();
        unlockRainMode();
    }

    public virtual void Update()
    {
        // Unity also reports the Android back key as Escape. This leaves the screen the same way
        // as the on-screen back button, but without the click sound.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            backButtonClicked();
        }
    }

    public virtual void setBackPosition()
    {
        // The back background is btnwidth wide and 1.1 twelfths of the screen height tall, so
        // 1280x720 gives 213 by 66 pixels. The label font is 2.25% of the width.
        int backBtnHeight = Screen.height / 12;
        back_text.GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.0225f);
        back_text.GetComponent<GUIText>().text = Language.Get("BACK");
        back_back.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, btnwidth, 1.1f * backBtnHeight);
    }

    public virtual void setGameModePricePosition()
    {
        // Both screen sizes are ints, so the quotient is truncated before it becomes a float. A
        // 1920x1080 screen gives 1 rather than 1.78, and each price label's y becomes 0.5; a
        // portrait screen gives 0.
        float ratio = Screen.width / Screen.height;
        float position = 0f + (ratio / 2);
        // Vector3 is a struct, so the copy is edited and then written back. Only y changes, and
        // each label keeps its x and z.
        Vector3 desertPosition = desert_PriceGO.transform.position;
        desertPosition.y = position;
        desert_PriceGO.transform.position = desertPosition;
        Vector3 snowPosition = snow_PriceGO.transform.position;
        snowPosition.y = position;
        snow_PriceGO.transform.position = snowPosition;
        Vector3 nightPosition = night_PriceGO.transform.position;
        nightPosition.y = position;
        night_PriceGO.transform.position = nightPosition;
        Vector3 rainPosition = rain_PriceGO.transform.position;
        rainPosition.y = position;
        rain_PriceGO.transform.position = rainPosition;
    }

    public virtual void setHighScores()
    {
        // Scores are keyed by game mode, drive directions and atmosphere. For example, Endless and
        // 1 read Endless_1_Day_Highscore for the day label, and a missing key shows 0.
        string gameMode = PlayerPrefs.GetString("GameMode", "Endless");
        int mapType = PlayerPrefs.GetInt("DriveDirections", 1);
        day_highscore.GetComponent<GUIText>().text = Language.Get("HIGHSCORE") + "\n" + PlayerPrefs.GetInt(gameMode + "_" + mapType + "_Day_Highscore", 0);
        desert_highscore.GetComponent<GUIText>().text = Language.Get("HIGHSCORE") + "\n" + PlayerPrefs.GetInt(gameMode + "_" + mapType + "_Desert_Highscore", 0);
        snow_highscore.GetComponent<GUIText>().text = Language.Get("HIGHSCORE") + "\n" + PlayerPrefs.GetInt(gameMode + "_" + mapType + "_Snow_Highscore", 0);
        night_highscore.GetComponent<GUIText>().text = Language.Get("HIGHSCORE") + "\n" + PlayerPrefs.GetInt(gameMode + "_" + mapType + "_Night_Highscore", 0);
        rain_highscore.GetComponent<GUIText>().text = Language.Get("HIGHSCORE") + "\n" + PlayerPrefs.GetInt(gameMode + "_" + mapType + "_Rain_Highscore", 0);
    }

    public virtual void backButtonClicked()
    {
        // The target scene name is stored under LoadLevel before the Loading scene is loaded.
        // Every exit from this screen uses the same three steps.
        PlayerPrefs.SetString("LoadLevel", "SelectGameMode");
        Application.LoadLevel("Loading");
        fadeOutScreen();
    }

    public virtual void updateTotalCoinsText()
    {
        // Shows the TotalCoins balance after a dollar sign, for example ": $12000". It is
        // refreshed after each successful purchase.
        totalcoins.gameObject.GetComponent<GUIText>().text = Language.Get("TOTAL_CASH") + ": $" + PlayerPrefs.GetInt("TotalCoins", 0);
    }

    public virtual void unlockRainMode()
    {
        // This method takes no coins itself; only rainPurchaseConfirm deducts before calling it.
        // The flag is written first and then read back, so the field matches what is stored.
        PlayerPrefs.SetInt("RainModePurchased", 1);
        rainModePurchased = PlayerPrefs.GetInt("RainModePurchased", 0);
        rain_PriceGO.SetActive(false);
    }

    /// <summary>
    /// Same pattern as unlockRainMode, here for the desert flag and its price label.
    /// </summary>
    public virtual void unlockDesertMode()
    {
        PlayerPrefs.SetInt("DesertModePurchased", 1);
        desertModePurchased = PlayerPrefs.GetInt("DesertModePurchased", 0);
        desert_PriceGO.SetActive(false);
    }

    public virtual void unlockSnowMode()
    {
        PlayerPrefs.SetInt("SnowModePurchased", 1);
        snowModePurchased = PlayerPrefs.GetInt("SnowModePurchased", 0);
        snow_PriceGO.SetActive(false);
    }

    public virtual void unlockNightMode()
    {
        PlayerPrefs.SetInt("NightModePurchased", 1);
        nightModePurchased = PlayerPrefs.GetInt("NightModePurchased", 0);
        night_PriceGO.SetActive(false);
    }

    /// <summary>
    /// A coroutine, so it has to be started with StartCoroutine. It shows the toast, waits 1.5
    /// seconds of scaled time, then hides it.
    /// </summary>
    public virtual IEnumerator showInsufficientCoinsMessage()
    {
        toastMessage.gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        toastMessage.gameObject.SetActive(false);
    }

    public virtual void rainPurchaseConfirm()
    {
        // The balance is read fresh from PlayerPrefs. With too few coins nothing is deducted and
        // the popup opens with the BuyCash tag instead. For example, 12000 coins against a cost of
        // 10000 leaves 2000 stored and rain unlocked.
        int coins = PlayerPrefs.GetInt("TotalCoins", 0);
        int cost = 10000;
        if (coins < cost)
        {
            string insufficientCoinsMessage = Language.Get("INSUFFICIENT_CASH_MESSAGE");
            confirmPopUp_Script.showPopUp(insufficientCoinsMessage, "BuyCash");
        }
        else
        {
            coins -= cost;
            PlayerPrefs.SetInt("TotalCoins", coins);
            updateTotalCoinsText();
            unlockRainMode();
        }
    }

    public virtual void rainPurchaseClicked()
    {
        // Replaces the placeholder 1$ in the localized message with the cost plus "$ ", giving
        // "10000$ ", then opens the popup with the tag UnlockRain. This cost has to match the one
        // in rainPurchaseConfirm.
        int cost = 10000;
        string confirmUnlockLocation = Language.Get("UNLOCK_LOCATION_MESSAGE");
        confirmUnlockLocation = confirmUnlockLocation.Replace("1$", cost + "$ ");
        confirmPopUp_Script.showPopUp(confirmUnlockLocation, "UnlockRain");
    }

    public virtual void desertPurchaseConfirm()
    {
        // Same check and deduction as rainPurchaseConfirm, also at 10000 coins.
        int coins = PlayerPrefs.GetInt("TotalCoins", 0);
        int cost = 10000;
        if (coins < cost)
        {
            string insufficientCoinsMessage = Language.Get("INSUFFICIENT_CASH_MESSAGE");
            confirmPopUp_Script.showPopUp(insufficientCoinsMessage, "BuyCash");
        }
        else
        {
            coins -= cost;
            PlayerPrefs.SetInt("TotalCoins", coins);
            updateTotalCoinsText();
            unlockDesertMode();
        }
    }

    public virtual void desertPurchaseClicked()
    {
        int cost = 10000;
        string confirmUnlockLocation = Language.Get("UNLOCK_LOCATION_MESSAGE");
        confirmUnlockLocation = confirmUnlockLocation.Replace("1$", cost + "$ ");
        confirmPopUp_Script.showPopUp(confirmUnlockLocation, "UnlockDesert");
    }

    public virtual void snowPurchaseConfirm()
    {
        // Snow costs 20000. With 25000 coins, 5000 remain after the purchase; with 19999 the
        // BuyCash popup opens instead.
        int coins = PlayerPrefs.GetInt("TotalCoins", 0);
        int cost = 20000;
        if (coins < cost)
        {
            string insufficientCoinsMessage = Language.Get("INSUFFICIENT_CASH_MESSAGE");
            confirmPopUp_Script.showPopUp(insufficientCoinsMessage, "BuyCash");
        }
        else
        {
            coins -= cost;
            PlayerPrefs.SetInt("TotalCoins", coins);
            updateTotalCoinsText();
            unlockSnowMode();
        }
    }

    public virtual void snowPurchaseClicked()
    {
        // This cost must match snowPurchaseConfirm. The popup receives the tag UnlockSnow.
        int cost = 20000;
        string confirmUnlockLocation = Language.Get("UNLOCK_LOCATION_MESSAGE");
        confirmUnlockLocation = confirmUnlockLocation.Replace("1$", cost + "$ ");
        confirmPopUp_Script.showPopUp(confirmUnlockLocation, "UnlockSnow");
    }

    public virtual void nightPurchaseConfirm()
    {
        // Night is the most expensive mode at 40000. A balance exactly equal to the cost passes
        // the check and leaves 0.
        int coins = PlayerPrefs.GetInt("TotalCoins", 0);
        int cost = 40000;
        if (coins < cost)
        {
            string insufficientCoinsMessage = Language.Get("INSUFFICIENT_CASH_MESSAGE");
            confirmPopUp_Script.showPopUp(insufficientCoinsMessage, "BuyCash");
        }
        else
        {
            coins -= cost;
            PlayerPrefs.SetInt("TotalCoins", coins);
            updateTotalCoinsText();
            unlockNightMode();
        }
    }

    public virtual void nightPurchaseClicked()
    {
        int cost = 40000;
        string confirmUnlockLocation = Language.Get("UNLOCK_LOCATION_MESSAGE");
        confirmUnlockLocation = confirmUnlockLocation.Replace("1$", cost + "$ ");
        confirmPopUp_Script.showPopUp(confirmUnlockLocation, "UnlockNight");
    }

    public virtual void playClickSound()
    {
        // Plays the AudioSource on this object only if GameSound was 1 at Start. The component is
        // looked up again on each click.
        if (soundEnabled == 1)
        {
            AudioSource audio = GetComponent<AudioSource>();
            audio.Play();
        }
    }

    public virtual void OnGUI()
    {
        // While the confirm popup is open, no buttons are drawn and gui_GO is deactivated, so this
        // screen takes no clicks until the popup closes.
        if (!confirmPopUp_Script.popUpShowing)
        {
            gui_GO.gameObject.SetActive(true);
            GUI.backgroundColor = Color.clear;
            // The back button is invisible, with a clear background and an empty texture, and sits
            // over the back label. At 1280x720 it is at x 42, y 648-53=595, with a size of 213 by
            // 106.5.
            if (GUI.Button(new Rect(btnwidth / 5, 0.9f * Screen.height - Screen.width / 24, btnwidth, 1.5f * btnheight), empty_texture))
            {
                playClickSound();
                backButtonClicked();
            }

            // The five icons are btnwidth squares in one row whose top is btnwidth above
            // mid-height. With btnwidth 200 on a 1200-wide screen, their x values are 0, 250, 500,
            // 750 and 1000, in the order day, desert, rain, snow, night.
            if (GUI.Button(new Rect(Screen.width / 2 - 2 * btnwidth - btnwidth, Screen.height / 2 - btnwidth, btnwidth, btnwidth), select_day))
            {
                playClickSound();
                // Day needs no purchase. The atmosphere name is stored before the LoadLevel key is
                // set and the Loading scene is loaded.
                PlayerPrefs.SetString("Atmosphere", "Day");
                PlayerPrefs.SetString("LoadLevel", "PlayGame");
                Application.LoadLevel("Loading");
                fadeOutScreen();
            }

            if (GUI.Button(new Rect(Screen.width / 2 - btnwidth - 3 * btnwidth / 4, Screen.height / 2 - btnwidth, btnwidth, btnwidth), select_desert))
            {
                playClickSound();
                // An unpurchased desert opens the same confirmation as its lock button.
                if (desertModePurchased == 1)
                {
                    PlayerPrefs.SetString("Atmosphere", "Desert");
                    PlayerPrefs.SetString("LoadLevel", "PlayGame");
                    Application.LoadLevel("Loading");
                    fadeOutScreen();
                }
                else
                    desertPurchaseClicked();
            }

            if (GUI.Button(new Rect(Screen.width / 2 - btnwidth + btnwidth / 2, Screen.height / 2 - btnwidth, btnwidth, btnwidth), select_rain))
            {
                playClickSound();
                if (rainModePurchased == 1)
                {
                    PlayerPrefs.SetString("Atmosphere", "Rain");
                    PlayerPrefs.SetString("LoadLevel", "PlayGame");
                    Application.LoadLevel("Loading");
                    fadeOutScreen();
                }
                else
                    rainPurchaseClicked();
            }

            if (GUI.Button(new Rect(Screen.width / 2 + 3 * btnwidth / 4, Screen.height / 2 - btnwidth, btnwidth, btnwidth), select_snow))
            {
                playClickSound();
                if (snowModePurchased == 1)
                {
                    PlayerPrefs.SetString("Atmosphere", "Snow");
                    PlayerPrefs.SetString("LoadLevel", "PlayGame");
                    Application.LoadLevel("Loading");
                    fadeOutScreen();
                }
                else
                    snowPurchaseClicked();
            }

            if (GUI.Button(new Rect(Screen.width / 2 + btnwidth + btnwidth, Screen.height / 2 - btnwidth, btnwidth, btnwidth), select_night))
            {
                playClickSound();
                if (nightModePurchased == 1)
                {
                    PlayerPrefs.SetString("Atmosphere", "Night");
                    PlayerPrefs.SetString("LoadLevel", "PlayGame");
                    Application.LoadLevel("Loading");
                    fadeOutScreen();
                }
                else
                    nightPurchaseClicked();
            }

            // On every call where the flag is 0, the price label is activated again and a
            // half-size lock button is drawn three quarters of btnwidth above mid-height. With
            // btnwidth 200 and a width of 1200, the desert lock sits at x 450.
            if (desertModePurchased == 0)
            {
                desert_PriceGO.SetActive(true);
                if (GUI.Button(new Rect(Screen.width / 2 - 3 * btnwidth / 4, Screen.height / 2 - 3 * btnwidth / 4, btnwidth / 2, btnwidth / 2), lock_image))
                {
                    playClickSound();
                    desertPurchaseClicked();
                }
            }

            // On the same 1200-wide screen, the snow lock is at x 600+50=650.
            if (snowModePurchased == 0)
            {
                snow_PriceGO.SetActive(true);
                if (GUI.Button(new Rect(Screen.width / 2 + btnwidth / 4, Screen.height / 2 - 3 * btnwidth / 4, btnwidth / 2, btnwidth / 2), lock_image))
                {
                    playClickSound();
                    snowPurchaseClicked();
                }
            }

            // The night lock is at x 600+250=850 on that screen.
            if (nightModePurchased == 0)
            {
                night_PriceGO.SetActive(true);
                if (GUI.Button(new Rect(Screen.width / 2 + 5 * btnwidth / 4, Screen.height / 2 - 3 * btnwidth / 4, btnwidth / 2, btnwidth / 2), lock_image))
                {
                    playClickSound();
                    nightPurchaseClicked();
                }
            }

            if (rainModePurchased == 0)
            {
                rain_PriceGO.SetActive(true);
                if (GUI.Button(new Rect(Screen.width / 2 + 5 * btnwidth / 4, Screen.height / 2 - 3 * btnwidth / 4, btnwidth / 2, btnwidth / 2), lock_image))
                {
                    playClickSound();
                    rainPurchaseClicked();
                }
            }
        }
        else
            gui_GO.gameObject.SetActive(false);
    }

    /// <summary>
    /// Every exit path uses this, and it relies on the reference Start found by tag.
    /// </summary>
    public virtual void fadeOutScreen()
    {
        fadeObject_script.fadeOutCanvas();
    }
}

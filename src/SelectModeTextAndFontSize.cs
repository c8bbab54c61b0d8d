/*
 * Localizes and sizes the select-mode labels at Start. The title gets 4% of the screen width and
 * the other labels 2.25%, but for DE, CA, DA and EL a label whose text is longer than 10
 * characters drops to 1.75%. setModeBackground then stretches the row texture across the screen.
 */
using System;
using UnityEngine;

[Serializable]
public class SelectModeTextAndFontSize : MonoBehaviour
{
    public GameObject title;
    public GameObject endless_text;
    public GameObject time_trial_text;
    public GameObject dailybonus_text;
    public GameObject challenge_text;
    public GameObject row_texture;

    public virtual void Start()
    {
        float fontSize = Screen.width * 0.04f;
        // Concatenating with the empty string makes the returned language a string for the
        // comparisons below.
        string currentLanguage = string.Empty + Language.CurrentLanguage();
        title.GetComponent<GUIText>().text = Language.Get("SELECT_MODE");
        endless_text.GetComponent<GUIText>().text = Language.Get("ENDLESS");
        time_trial_text.GetComponent<GUIText>().text = Language.Get("TIMETRIAL") + "\n" + Language.Get("100_SECONDS");
        title.GetComponent<GUIText>().fontSize = (int)fontSize;
        float tmpFontSize = 0.0225f * Screen.width;
        endless_text.GetComponent<GUIText>().fontSize = (int)tmpFontSize;
        // tmpFontSize carries over from one label to the next, and outside these four languages it
        // stays at 0.0225 of the width for all three. The time-trial text is set before this
        // check, so the localized text including its newline is what gets measured.
        if (currentLanguage == "DE" || currentLanguage == "CA" || currentLanguage == "DA" || currentLanguage == "EL")
        {
            if (time_trial_text.GetComponent<GUIText>().text.Length > 10)
            {
                tmpFontSize = 0.0175f * Screen.width;
            }
            else
            {
                tmpFontSize = 0.0225f * Screen.width;
            }
        }

        time_trial_text.GetComponent<GUIText>().fontSize = (int)tmpFontSize;
        if (currentLanguage == "DE" || currentLanguage == "CA" || currentLanguage == "DA" || currentLanguage == "EL")
        {
            // The daily bonus and challenge texts are not assigned here, so their length is
            // whatever the GUIText already holds.
            if (dailybonus_text.GetComponent<GUIText>().text.Length > 10)
            {
                tmpFontSize = 0.0175f * Screen.width;
            }
            else
            {
                tmpFontSize = 0.0225f * Screen.width;
            }
        }

        dailybonus_text.GetComponent<GUIText>().fontSize = (int)tmpFontSize;
        if (currentLanguage == "DE" || currentLanguage == "CA" || currentLanguage == "DA" || currentLanguage == "EL")
        {
            if (challenge_text.GetComponent<GUIText>().text.Length > 10)
            {
                tmpFontSize = 0.0175f * Screen.width;
            }
            else
            {
                tmpFontSize = 0.0225f * Screen.width;
            }
        }

        challenge_text.GetComponent<GUIText>().fontSize = (int)tmpFontSize;
        setModeBackground();
    }

    /// <summary>
    /// Upper-cases only the first character, so endless becomes Endless. An empty string throws,
    /// because str[0] does not exist.
    /// </summary>
    public virtual string getStringInFormat(string str)
    {
        string firstLetter = str[0] + string.Empty;
        firstLetter = firstLetter.ToUpper() + string.Empty;
        return firstLetter + str.Substring(1, str.Length - 1);
    }

    public virtual void setModeBackground()
    {
        // Rect is a struct, so each field is edited on a fresh copy of pixelInset. At 1920x1080
        // the result is x -960, y -151.2, width 1920 and height 129.6, a full-width strip whose
        // top edge is 2% of the height below the anchor.
        Rect inset = row_texture.GetComponent<GUITexture>().pixelInset;
        // -Screen.width / 2 is integer division, so an odd width such as 1281 gives -640.
        inset.x = -Screen.width / 2;
        row_texture.GetComponent<GUITexture>().pixelInset = inset;
        inset = row_texture.GetComponent<GUITexture>().pixelInset;
        inset.y = -Screen.height * 0.14f;
        row_texture.GetComponent<GUITexture>().pixelInset = inset;
        inset = row_texture.GetComponent<GUITexture>().pixelInset;
        inset.width = Screen.width;
        row_texture.GetComponent<GUITexture>().pixelInset = inset;
        inset = row_texture.GetComponent<GUITexture>().pixelInset;
        inset.height = Screen.height * 0.12f;
        row_texture.GetComponent<GUITexture>().pixelInset = inset;
    }
}

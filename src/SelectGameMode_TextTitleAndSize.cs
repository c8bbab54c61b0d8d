/*
 * Sets a GUIText's font to 2.25% of the screen width, which is 28 for 1280 pixels, and picks fixed
 * English text by the game object's name; any other name keeps its existing text.
 */
using System;
using UnityEngine;

[Serializable]
public class SelectGameMode_TextTitleAndSize : MonoBehaviour
{
    public virtual void Start()
    {
        GetComponent<GUIText>().fontSize = (int)(0.0225f * Screen.width);
        if (this.gameObject.name == "EndlessOne_text")
            GetComponent<GUIText>().text = "Endless\nOne Way";
        else if (this.gameObject.name == "Endlesstwo_text")
            GetComponent<GUIText>().text = "Endless\nTwo Way";
        else if (this.gameObject.name == "Timetrial_text")
            GetComponent<GUIText>().text = "Time Trial\n100 Sec";
    }
}

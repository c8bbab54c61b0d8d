/*
 * Shows or hides a GUIText message by switching its enabled flag, and sizes the message's font to
 * the screen width in Start.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Scripts/Destroy Timer Script")]
public class ShowOrHideToastMessage : MonoBehaviour {
    
    
    
    public virtual void Start() {
        // The cast truncates, so a 1080-pixel-wide screen gives 48.6 and a font size of 48.
        this.GetComponent<GUIText>().fontSize = ((int)((Screen.width * 0.045f)));
    }
    
    public virtual void showMessage() {
        this.GetComponent<GUIText>().enabled = true;
    }
    
    public virtual void hideMessage() {
        this.GetComponent<GUIText>().enabled = false;
    }
    
    public virtual void Main() {
        this.GetComponent<GUIText>().enabled = false;
    }
}

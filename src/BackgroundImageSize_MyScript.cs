/*
 * Stretches the attached GUI texture to cover the whole screen once at start.
 */
using UnityEngine;

[System.Serializable]
public class BackgroundImageSize_MyScript : MonoBehaviour {
	// Use this for initialization
	public void Start () {
		GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width, Screen.height);
	}

	public void Main () {}
}

/*
 * Shows localized loading text sized to 3% of the screen height, then loads the scene named by the
 * LoadLevel preference. When that preference is unset, it loads HomeScreen.
 */
using UnityEngine;

[System.Serializable]
public class LoadLevel_MyScript : MonoBehaviour {

	public GameObject loadingText;

	void Start () {

		loadingText.GetComponent<GUIText>().text = Language.Get("LOADING")+"....";
		loadingText.GetComponent<GUIText>().fontSize = (int)(0.03f*Screen.height);
		Application.LoadLevel(PlayerPrefs.GetString("LoadLevel","HomeScreen"));
	}
}

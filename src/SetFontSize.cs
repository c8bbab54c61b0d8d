using UnityEngine;

/// <summary>
/// Text size is 3% of the screen height, e.g. 1080 gives 32.
/// </summary>
public class SetFontSize : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
		GetComponent<GUIText>().fontSize = (int)(0.03f*Screen.height);
	}

}

/*
 * At start, sizes the lock texture to a square a sixth of the screen height per side. The inset is
 * offset by half that size, so at 720 px high it is 120 square, starting at -60,-60.
 */
using UnityEngine;

[System.Serializable]
public class LockImage_Script : MonoBehaviour {

	public virtual void Start() {
		GetComponent<GUITexture>().pixelInset=new Rect(((-Screen.height)/12),((-Screen.height)/12),(Screen.height/6),(Screen.height/6));
	}
}

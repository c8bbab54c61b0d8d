/*
 * Makes two lens flares pulse in brightness together while turning both about their Y axis at 10
 * degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class AnimateLights : MonoBehaviour {
	public LensFlare redlight;
	public LensFlare bluelight;
	public float brightness;
	public string brigstate;

	public void Update () {

		// Direction flips only above 0.3 or below 0.1, so brightness steps 0.01 per frame between
		// them.
		if(brightness>0.3f){brigstate="Dec";}
		else if(brightness<0.1f){brigstate="Inc";}

		if(brigstate=="Dec"){brightness-=0.01f;}
		else if(brigstate=="Inc"){brightness+=0.01f;}

		redlight.brightness=brightness;
		bluelight.brightness=brightness;

		redlight.gameObject.transform.Rotate(0,10*Time.deltaTime,0);
		bluelight.gameObject.transform.Rotate(0,10*Time.deltaTime,0);
	}

	public void Main () {}
}

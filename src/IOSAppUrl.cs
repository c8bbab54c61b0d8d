/*
 * Opens the game's iOS store page once, as soon as this component starts.
 */
using UnityEngine;
using System;

[System.Serializable]
public class IOSAppUrl : MonoBehaviour {
    public virtual void Start() {
		Application.OpenURL ("https://itunes.apple.com/us/app/example-racing-game/id0000000000?ls=1&mt=8");
	}
}

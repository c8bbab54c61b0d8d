/*
 * Spins the object about the world Y axis at 60 degrees per second, scaled by frame time.
 */
using UnityEngine;

[System.Serializable]
public class LoadingRotate : MonoBehaviour {

	public virtual void Update() {
		transform.Rotate((0),(60*Time.deltaTime),(0),(Space.World));
	}
}

/*
 * Spins the object around the world up axis at 5 degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class RotateRamp : MonoBehaviour {

	public virtual void Update () {
		// Scaling by deltaTime makes the turn rate independent of frame rate.
		transform.Rotate(0, 5 * Time.deltaTime , 0, Space.World);
	}
	
}

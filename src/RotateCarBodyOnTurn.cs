/*
 * Sets the object's world Euler angles directly to the given vector.
 */
using UnityEngine;

[System.Serializable]
public class RotateCarBodyOnTurn : MonoBehaviour {

	public virtual void rotateCarBodyOnTurn (Vector3 rotate) {
		transform.eulerAngles = rotate;
	}
	
}

/*
 * Each frame sets the object's z to 480 units beyond the camera object's z, leaving x and y
 * unchanged.
 */
using UnityEngine;

[System.Serializable]
public class MoveAlongWithCamera : MonoBehaviour {

	public GameObject camera_GO;
	public virtual void Update() {

		Vector3 newposition = gameObject.transform.position;
		newposition.z = camera_GO.transform.position.z + 480;
		gameObject.transform.position = newposition;
	}
}

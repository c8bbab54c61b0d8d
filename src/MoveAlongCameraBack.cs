/*
 * Each LateUpdate sets the object's z to 215 units below the camera object's z, leaving x and y
 * unchanged. LateUpdate runs after all Update calls in the frame.
 */
using UnityEngine;

[System.Serializable]
public class MoveAlongCameraBack : MonoBehaviour {

	public GameObject camera_GO;

	public virtual void LateUpdate () {
		Vector3 newposition = gameObject.transform.position;
		newposition.z = camera_GO.transform.position.z - 215;
		gameObject.transform.position = newposition;
	}
}

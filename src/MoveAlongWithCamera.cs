using UnityEngine;

[System.Serializable]
public class MoveAlongWithCamera : MonoBehaviour {

	public GameObject camera_GO;
	public virtual void Update() {

		// Holds the object 480 units ahead of the camera on Z; running in Update may leave it one
		// frame behind the camera's movement.
		float newZposition = camera_GO.transform.position.z + 480;
		Vector3 newposition = gameObject.transform.position;
		newposition.z=newZposition;
		gameObject.transform.position = newposition;
	}
}

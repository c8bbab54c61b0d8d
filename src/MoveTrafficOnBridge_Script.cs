/*
 * Loops four traffic objects along x on a bridge. Objects 1 and 2 move up by 0.25 each frame and
 * wrap from past 90 back to 0. Objects 3 and 4 move down by 0.25 and wrap from below 0 back to 90.
 * The step is per frame, not scaled by Time.deltaTime, so the speed follows the frame rate.
 */
using UnityEngine;

[System.Serializable]
public class MoveTrafficOnBridge_Script : MonoBehaviour {

	public GameObject traffic1_GO;
	public GameObject traffic2_GO;
	public GameObject traffic3_GO;
	public GameObject traffic4_GO;

	public virtual void Update() {
		// The wrap check runs before the move, so an object can sit past its limit for one frame.
		// For example, 89.9 moves to 90.15 and is drawn there; the next Update resets it to 0 and
		// moves it to 0.25.
		if(traffic1_GO.transform.position.x > 90) {
			Vector3 trafficPos=traffic1_GO.transform.position;
			trafficPos.x = 0;
			traffic1_GO.transform.position = trafficPos;
		}

		if(traffic2_GO.transform.position.x > 90) {
			Vector3 trafficPos=traffic2_GO.transform.position;
			trafficPos.x = 0;
			traffic2_GO.transform.position = trafficPos;
		}

		if(traffic3_GO.transform.position.x < 0) {
			Vector3 trafficPos=traffic3_GO.transform.position;
			trafficPos.x = 90;
			traffic3_GO.transform.position = trafficPos;
		}

		if(traffic4_GO.transform.position.x < 0) {
			Vector3 trafficPos=traffic4_GO.transform.position;
			trafficPos.x = 90;
			traffic4_GO.transform.position = trafficPos;
		}

		// Only x changes here; y and z keep whatever the objects already hold.
		Vector3 traffic1PosVector =traffic1_GO.transform.position;
		traffic1PosVector.x+=0.25f;
		traffic1_GO.transform.position = traffic1PosVector;

		Vector3 traffic2PosVector =traffic2_GO.transform.position;
		traffic2PosVector.x+=0.25f;
		traffic2_GO.transform.position = traffic2PosVector;

		Vector3 traffic3PosVector =traffic3_GO.transform.position;
		traffic3PosVector.x-=0.25f;
		traffic3_GO.transform.position = traffic3PosVector;

		Vector3 traffic4PosVector =traffic4_GO.transform.position;
		traffic4PosVector.x-=0.25f;
		traffic4_GO.transform.position = traffic4PosVector;
	}
}

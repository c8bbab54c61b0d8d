/*
 * Keeps this trigger a fixed 30 units behind the car along z and recycles scenery it touches by
 * moving it ahead. Objects tagged "Repeat" jump forward by objectSize times numOfObjects, and
 * "Repeat_Static" ones by a fixed 100.
 */
using UnityEngine;

[System.Serializable]
public class BGLooper_MyScript : MonoBehaviour {

	public GameObject car;
	private float objectSize = 10;
	private int numOfObjects = 20;

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		Vector3 tPos = transform.position;
		// Only z follows the car; x and y keep their scene values.
		tPos.z = car.transform.position.z - 30;
		transform.position = tPos;
	
	}
	
	
	public virtual void OnTriggerEnter (Collider other) {
		if (other.tag.Equals("Repeat")) {
			
			Vector3 tPos = other.transform.position;
			// 10 * 20 = 200 units forward, placing the piece past the end of the row it belongs
			// to.
			tPos.z += objectSize * numOfObjects;
			other.transform.position = tPos;
			
		} else if (other.tag.Equals("Repeat_Static")) {
			Vector3 tPos = other.transform.position;
			tPos.z += 100;
			other.transform.position = tPos;
		}
	}
}

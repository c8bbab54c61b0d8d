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
	
		// Stays 30 units behind the car so scenery the car has passed enters this trigger.
		float tempZ = (car.transform.position.z - 30);
		Vector3 tPos = transform.position;
		tPos.z = tempZ;
		transform.position = tPos;
	
	}
	
	
	public virtual void OnTriggerEnter (Collider other) {
		if (other.tag.Equals("Repeat")) {
			
			float temp_x = other.transform.position.x;
			float temp_y = other.transform.position.y;
			float temp_z = other.transform.position.z;
			Vector3 tPos = other.transform.position;
			tPos.x = temp_x;
			tPos.y = temp_y;
			// Moved ahead by 10 × 20 = 200 units, the length of one full strip of repeating
			// objects.
			tPos.z = temp_z + (objectSize * numOfObjects);
			other.transform.position = tPos;
			
		} else if (other.tag.Equals("Repeat_Static")) {
			float temp_x = other.transform.position.x;
			float temp_y = other.transform.position.y;
			float temp_z = other.transform.position.z;
			Vector3 tPos = other.transform.position;
			tPos.x = temp_x;
			tPos.y = temp_y;
			// Static pieces jump a fixed 100 units forward.
			tPos.z = temp_z + 100;
			other.transform.position = tPos;
		}
	}
}

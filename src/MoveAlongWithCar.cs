/*
 * Finds the object tagged Car and copies its Rigidbody velocity to this object's Rigidbody every
 * frame. While no such object is found, it searches again each frame.
 */
using UnityEngine;

[System.Serializable]
public class MoveAlongWithCar : MonoBehaviour {

	public GameObject car_GO;
	public CarControl_MyScript car_scriipt;
	
	void Start () {
		findPlayerCarGameObject();
	}
	
	public virtual void findPlayerCarGameObject () {
		car_GO = GameObject.FindGameObjectWithTag("Car");
		if(car_GO != null){
			car_scriipt = (CarControl_MyScript)car_GO.GetComponent("CarControl_MyScript");
		}
	}
	
	void Update () {
		if(car_GO==null){
			findPlayerCarGameObject();
		}
		else{
			// Only velocity is copied, not position, so whatever offset the two objects start with
			// is kept while they move alike.
			GetComponent<Rigidbody>().velocity = car_GO.GetComponent<Rigidbody>().velocity;
		}
	}
}

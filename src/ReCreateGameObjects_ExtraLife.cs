/*
 * A one-shot object that, on start, restores the run by releasing and resetting the player's car,
 * spawns the first traffic cars again and then removes itself.
 */
using UnityEngine;

[System.Serializable]
public class ReCreateGameObjects_ExtraLife : MonoBehaviour {

	
	public virtual void Start () {
		GameObject car = GameObject.FindGameObjectWithTag("Car");
		CarControl_MyScript carControlScript = (CarControl_MyScript)car.GetComponent("CarControl_MyScript");
		// releaseCar is called before resetGame, and traffic is recreated only after both.
		carControlScript.releaseCar();
		carControlScript.resetGame();
		GameObject createTraffic_GO = GameObject.FindGameObjectWithTag("CreateTraffic");
		CreateNewTrafficObject createTraffic_Script = (CreateNewTrafficObject)createTraffic_GO.GetComponent("CreateNewTrafficObject");
		createTraffic_Script.createFirstTrafficCars();
		// Destroyed two seconds later, so Start's work happens once per spawned copy.
		Destroy(gameObject,2);
	}
}

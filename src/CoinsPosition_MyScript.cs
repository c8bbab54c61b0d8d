using UnityEngine;

[System.Serializable]
public class CoinsPosition_MyScript : MonoBehaviour 
{
	public GameObject car;
	
	/// <summary>
	/// Spins 60 degrees per second around the y axis.
	/// </summary>
	public virtual void Update () {
		transform.Rotate(0,60*Time.deltaTime,0);
		
		// Once the coin is more than 15 units behind the car it jumps 300 units ahead, so the same
		// coins keep reappearing in front.
		if( !(transform.position.z >= car.transform.position.z - 15 ) )
			updateCoinPosition();
	}
	
	/// <summary>
	/// The player's car picks the coin up: it counts and moves on ahead like a passed coin.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Car") {
			CoinsScore_MyScript.instance.AddCointCount();
			updateCoinPosition();
		}
	}
	
	public virtual void updateCoinPosition() {
		Vector3 gamePos = transform.position;
		gamePos.z = transform.position.z + 300;
		transform.position = gamePos;
	}
}

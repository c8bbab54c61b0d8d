/*
 * Keeps a flag that turns false when a collider tagged Traffic, CarBody or Car enters this
 * trigger, and true when one exits.
 */
using UnityEngine;

[System.Serializable]
public class LeftTrafficCheck : MonoBehaviour {

	public bool trafficClear = true;
	void Start () {
		trafficClear=true;
	}
	
	public virtual void OnTriggerEnter (Collider collider) {
		if(collider.gameObject.tag == "Traffic" || collider.gameObject.tag == "CarBody" || collider.gameObject.tag == "Car"){
			trafficClear = false;
		}
	}
	
	/// <summary>
	/// This is a flag, not a count, so the first tagged exit sets it true even while another tagged
	/// collider is still inside.
	/// </summary>
	public virtual void OnTriggerExit (Collider collider) {
		if(collider.gameObject.tag == "Traffic" || collider.gameObject.tag == "CarBody" || collider.gameObject.tag == "Car"){
			trafficClear = true;
		}
	}
}

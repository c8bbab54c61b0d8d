/*
 * Trigger that reports whether a traffic car, car body or car is in it. Entering clears
 * trafficClear and leaving sets it again.
 */
using UnityEngine;

[System.Serializable]
public class RightTrafficCheck : MonoBehaviour {
	/// <summary>
	/// Follows the latest matching enter or exit event and keeps no count of objects inside.
	/// </summary>
	public bool trafficClear = true;
	
	public virtual void Start () {
		trafficClear = true;
	}
	
	public virtual void OnTriggerEnter(Collider collider) {
		if (collider.gameObject.tag == "Traffic" || collider.gameObject.tag == "CarBody" || collider.gameObject.tag == "Car" ) {
			trafficClear = false;
		}
	}
	public virtual void OnTriggerExit(Collider collider) {
		if (collider.gameObject.tag == "Traffic" || collider.gameObject.tag == "CarBody" || collider.gameObject.tag == "Car" ) {
			trafficClear = true;
		}
	}
	
}

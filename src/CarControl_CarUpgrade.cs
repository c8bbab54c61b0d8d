/*
 * Finds the object tagged Ramp once at start and keeps it in the public ramp field.
 */
using UnityEngine;

[System.Serializable]
public class CarControl_CarUpgrade : MonoBehaviour {
	public GameObject ramp;
	
	private float rotationRate = 5.0f;
	
	public void Start () {
		ramp = GameObject.FindGameObjectWithTag("Ramp");
	}
	
	public void Update ()
	{
	}

	public void Main () {}
}

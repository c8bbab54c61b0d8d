/*
 * On any collision, sets both front wheels to a speed-dependent negative steer angle.
 */
using UnityEngine;

[System.Serializable]
public class BoundaryScript_Right : MonoBehaviour {
	public GameObject car;
	public WheelCollider frontLeft_wheel;
	public WheelCollider frontRight_wheel;
	public float lowestSteerAtSpeed = 5;
	public float lowSteeringAngle = 10;
	public float highSteeringAngle = 1;

	public virtual void OnCollisionEnter(Collision collision) {
		// The blend is speed over 5, clamped by Lerp to 0..1, giving an angle from 10 at rest down
		// to 1.
		var steerBlend = car.GetComponent<Rigidbody>().velocity.magnitude / lowestSteerAtSpeed; 
		float steeringAngle = Mathf.Lerp(lowSteeringAngle, highSteeringAngle, steerBlend);

		// The sign flips the steer against the left boundary's; for example, speed 2.5 gives 5.5,
		// then -10.45.
		steeringAngle *= -1.9f;
		frontLeft_wheel.steerAngle = steeringAngle;
		frontRight_wheel.steerAngle = steeringAngle;
	}
}

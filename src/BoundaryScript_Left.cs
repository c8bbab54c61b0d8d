/*
 * On any collision, sets both front wheels to a speed-dependent positive steer angle.
 */
using UnityEngine;

[System.Serializable]
public class BoundaryScript_Left : MonoBehaviour {
	public GameObject car;
	public WheelCollider frontLeft_wheel;
	public WheelCollider frontRight_wheel;
	public float lowestSteerAtSpeed = 5;
	public float lowSteeringAngle = 10;
	public float highSteeringAngle = 1;

	public virtual void OnCollisionEnter(Collision collision) {
		// Speed divided by 5; Lerp clamps this blend to 0..1, so at 5 or faster the angle is
		// already the high-speed value of 1.
		var steerBlend = car.GetComponent<Rigidbody>().velocity.magnitude / lowestSteerAtSpeed; 
		float steeringAngle = Mathf.Lerp(lowSteeringAngle, highSteeringAngle, steerBlend);

		// For example, speed 2.5 gives blend 0.5, angle 5.5, then 4.95 after scaling.
		steeringAngle *= 0.9f;
		frontLeft_wheel.steerAngle = steeringAngle;
		frontRight_wheel.steerAngle = steeringAngle;
	}
}

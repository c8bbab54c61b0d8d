using UnityEngine;

 /********************* Handling the Automatic acceleration from Screen *****************************/
[System.Serializable]
public class AutoAcceleraton_Script : MonoBehaviour {
	public GameObject car;

	private float carSpeed;				//	to store the current speed of car
	private float bottomSpeed = 25;		//	to determine the Bottom Speed of car
	private float brakeFactor;			//	to determine the braking force applied
	private float minBrake;				//	set to min brake factor
	private float maxBrake;				//	set to max brake factor
	private int maxTorque;				//	set to maximum torque
	private Rigidbody car_RigidBody;		//	to store rigidbody component of car
	private int topSpeed;				//	to set the top speed from Car speed controll script
	
	// Use this for initialization
	public void Start () {
		// Reads the shared CarControl_MyScript instance, so that script must have set
		// carControl_Instance before this Start runs.
		topSpeed = (int)CarControl_MyScript.carControl_Instance.topSpeed;
		car = GameObject.FindGameObjectWithTag("Car");	// Find the car
		car_RigidBody = (Rigidbody)car.gameObject.GetComponent(typeof(Rigidbody)); // getting car components
		brakeFactor = CarControl_MyScript.carControl_Instance.brakeFactor; // setting brake factor
		// With a brakeFactor of 30, for example, this gives 1 and 10.
		minBrake = brakeFactor/30; // min brake
		maxBrake = brakeFactor/3; // max brake

		// The Rect covers the full screen width and half its height, and this region is where
		// touches count as braking.
		Rect brakeArea = new Rect(-Screen.width/2, -Screen.height/2, Screen.width, Screen.height/2);
		maxTorque = (int)CarControl_MyScript.carControl_Instance.maxTorque; // setting main torque
		GetComponent<GUITexture>().pixelInset = brakeArea; // setting Texture for Screen
	}

	public void FixedUpdate ()
	{
		if(!CarControl_MyScript.carControl_Instance.death)
			checkCondition();
	}

	/************ condition to determine whether to speed up or down ***************/
	public void checkCondition()
	{
		carSpeed = CarControl_MyScript.carControl_Instance.currentSpeed; // current speed of the car
		checkBrakeApplied();
	}

	public void noBrakesApplied()
	{
		CarControl_MyScript.carControl_Instance.brakeApplied = false; // no brake applied
		car_RigidBody.drag = 0.01f;
	}

	public void checkSpeedAndApplyBrake()
	{
			// There is no acceleration pressed.
			CarControl_MyScript.carControl_Instance.accelerationPressed = false;
			CarControl_MyScript.carControl_Instance.moveBodyDown();
			// Get the current speed
			carSpeed = CarControl_MyScript.carControl_Instance.currentSpeed;
			// Check whether speed has reached minmum speed level or not
			// also last break should be applied to keep the car from going far more slow.
			if(carSpeed > (bottomSpeed + 5) && !CarControl_MyScript.carControl_Instance.gamePaused)
			{
				CarControl_MyScript.carControl_Instance.brakeApplied = true; // apply brake
				// As speed_factor goes from 0 to 1, drag eases from brakeFactor down to half of
				// it.
				car_RigidBody.drag = Mathf.Lerp(brakeFactor, brakeFactor/2, CarControl_MyScript.carControl_Instance.speed_factor);
				car_RigidBody.AddForce(Vector3.forward * 0);			// main brake force
			}
			else
			{
				CarControl_MyScript.carControl_Instance.brakeApplied = false; // release brake
				car_RigidBody.drag = 0.01f;
			}
	}

	public void checkBrakeApplied()
	{
		// With no touches at all, the car keeps accelerating, so speeding up is the default state.
		if(Input.touches.Length > 0)
		{
			int i=0;
			while(i < Input.touchCount)
			{ 
				if(GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position))
				{
					// Only a finger held still brakes, and lifting it accelerates again; a moving
					// touch does neither.
					if(Input.GetTouch(i).phase == TouchPhase.Stationary)
					{
						checkSpeedAndApplyBrake();
					}
					if(Input.GetTouch(i).phase == TouchPhase.Ended)
					{
						applyAcceleration();
					}
				}
				i++;
			}
		}
		else
			applyAcceleration();
	}

	public void applyAcceleration()
	{
		// Force stops once currentSpeed reaches topSpeed, which caps the speed from automatic
		// acceleration.
		if (CarControl_MyScript.carControl_Instance.currentSpeed < topSpeed)
		{
			CarControl_MyScript.carControl_Instance.accelerationPressed = true; // acceleration pressed

			// Force falls from eight times maxTorque down to maxTorque as speed_factor rises
			// toward 1.
			car_RigidBody.AddForce(Vector3.forward * Mathf.Lerp(maxTorque*8, maxTorque, CarControl_MyScript.carControl_Instance.speed_factor)); // apply acceleration
			
			CarControl_MyScript.carControl_Instance.moveBodyUp();
			
			// no need to apply brake
			CarControl_MyScript.carControl_Instance.brakeApplied = false;
			car_RigidBody.drag = 0.01f;
		}
	}

	public void Main () {}
}

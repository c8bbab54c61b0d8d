using UnityEngine;

/// <summary>
/// The police-chase thief. CreateNewTrafficObject sets topSpeed and maxActualTorque, and each time
/// PlayerCar_MyScript.createTheifCar has asked for a thief it places this car 100-150 ahead of the
/// player, switches it on and calls setInitialSpeed. From the GO it drives ahead in its lane up to
/// topSpeed. When the player's car (tag Car) hits it, the capture is counted and the car leaves the
/// road (updatePoliceKilledCount asks for the next thief). When it gets away, far ahead of the
/// player or behind the camera, the missed text is shown, a new thief is asked for and the car
/// leaves the road.
/// </summary>
[System.Serializable]
public class TheifCar_Script : MonoBehaviour
{
	public float topSpeed = 30;
	public float maxActualTorque;
	public float currentSpeed;
	// Prefab carrying ShowTheifMissedText.
	public GameObject theifMissed_GO;
	// Further ahead of the player car than this, the thief has got away.
	public float ESCAPE_DISTANCE = 300;
	// True from setInitialSpeed until the thief is caught or lost, so each is reported once.
	public bool onRoad;
	public PlayerCar_MyScript playerCar_Script;
	Rigidbody theif_RigidBody;
	GameObject camera_obj;
	float lane_x;

	/// <summary>
	/// Called right after the car is placed and switched on, possibly before its Start.
	/// </summary>
	public virtual void setInitialSpeed()
	{
		theif_RigidBody = GetComponent<Rigidbody>();
		theif_RigidBody.velocity = new Vector3(0, 0, 3);
		lane_x = transform.position.x;
		onRoad = true;
	}

	public virtual void findPlayerCarScript()
	{
		if (playerCar_Script == null)
		{
			GameObject player = GameObject.FindGameObjectWithTag("Player");
			playerCar_Script = (PlayerCar_MyScript)player.GetComponent("PlayerCar_MyScript");
		}
	}

	public virtual void FixedUpdate()
	{
		CarControl_MyScript carControl = CarControl_MyScript.carControl_Instance;
		if (!onRoad || carControl == null)
		{
			return;
		}
		if (carControl.death)
		{
			if (!theif_RigidBody.isKinematic)
			{
				theif_RigidBody.velocity = Vector3.zero;
			}
			return;
		}
		findPlayerCarScript();
		// Like the player, it waits for the GO.
		if (!playerCar_Script.gameStarted)
		{
			return;
		}
		// Speed counted as the other cars count it; the push fades to nothing at topSpeed.
		currentSpeed = Mathf.Round(theif_RigidBody.velocity.magnitude * 1.6f);
		theif_RigidBody.AddForce(Vector3.forward * Mathf.Lerp(maxActualTorque, 0, currentSpeed / topSpeed));
		// It keeps its lane, height and heading.
		Vector3 position = transform.position;
		position.x = lane_x;
		position.y = -1.4f;
		transform.position = position;
		transform.rotation = Quaternion.identity;
		checkTheifEscaped(carControl);
	}

	public virtual void checkTheifEscaped(CarControl_MyScript carControl)
	{
		if (camera_obj == null)
		{
			camera_obj = GameObject.FindGameObjectWithTag("MainCamera");
		}
		if (transform.position.z > carControl.playerCar_Transform.position.z + ESCAPE_DISTANCE || transform.position.z < camera_obj.transform.position.z)
		{
			theifEscaped();
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Car")
		{
			theifCaptured();
		}
	}

	public virtual void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.tag == "Car")
		{
			theifCaptured();
		}
	}

	public virtual void theifCaptured()
	{
		CarControl_MyScript carControl = CarControl_MyScript.carControl_Instance;
		if (!onRoad || carControl == null || carControl.death)
		{
			return;
		}
		onRoad = false;
		carControl.policeCar_Killed++;
		findPlayerCarScript();
		// Shows the count and BUSTED, adds 10 seconds and asks for the next thief.
		playerCar_Script.updatePoliceKilledCount(carControl.policeCar_Killed);
		gameObject.SetActive(false);
	}

	public virtual void theifEscaped()
	{
		onRoad = false;
		// ShowTheifMissedText slides in along x at the height where ShowTheifBusted is shown.
		Instantiate(theifMissed_GO, new Vector3(0, 0.75f, 0), Quaternion.identity);
		findPlayerCarScript();
		playerCar_Script.createTheifCar();
		gameObject.SetActive(false);
	}
}

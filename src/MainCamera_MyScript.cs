/*
 * A chase camera for the object tagged "Car". Start finds the car, snaps the camera to a preset
 * pose, and adds snow or rain particles if the "Atmosphere" PlayerPrefs value asks for them. Each
 * LateUpdate follows the car with damped yaw and height, with x locked to CENTER_XAXIS. Once
 * playerDeath or timeTrialDeath is set, following stops and the camera glides to a point 35 units
 * further along z. The particle speed and offset follow speed_factor on the CarControl_MyScript
 * instance.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MainCamera_MyScript : MonoBehaviour
{
	public Transform target;

	public float distance;

	public float height;

	public float heightDamping;

	public float rotationDamping;

	public int lookAtDistance;

	public float damping;

	public bool smooth;

	public Vector3 lookAtVector;

	public GameObject car_GO;

	public GameObject particle_GO;

	private float CENTER_XAXIS;

	private Vector3 endpoint;

	public bool stopCamera;

	private Vector3 rotationVector;

	public GameObject snowparticles;

	public GameObject rainparticles;

	public int cameraAngle;

	public EllipsoidParticleEmitter myParticleEmitter;

	public bool timeTrialDeath;

	public bool playerDeath;

	public Vector3 targetPosition;

	public MainCamera_MyScript()
	{
		distance = 10f;
		height = 5f;
		heightDamping = 2f;
		rotationDamping = 3f;
		damping = 6f;
		smooth = true;
		// The fixed world x that both the camera and its look-at point are pinned to, so the view
		// tracks only the car's z and height, never its sideways moves.
		CENTER_XAXIS = 52.98f;
		endpoint = Vector3.zero;
		cameraAngle = 2;
	}

	public virtual void Start()
	{
		// This must run first, because updateCameraValues reads target.position.
		findPlayerCarGameObject();
		updateCameraValues();
		stopCamera = false;
		checkAndAddSnowOrRainParticles();
	}

	public virtual void checkAndAddSnowOrRainParticles()
	{
		if (PlayerPrefs.GetString("Atmosphere", "Day") == "Snow")
		{
			particle_GO = (GameObject)UnityEngine.Object.Instantiate(snowparticles, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.Euler(180f, 0f, 0f));
			// Parenting to the camera makes the particles travel with it. The local offset then
			// places them above and ahead of the view.
			particle_GO.transform.parent = gameObject.GetComponent<Transform>();
			particle_GO.transform.localPosition = new Vector3(0f, 1385f, 1274f);
			Quaternion localRotation = particle_GO.transform.localRotation;
			localRotation.eulerAngles = Vector3.zero;
			particle_GO.transform.localRotation = localRotation;
			myParticleEmitter = (EllipsoidParticleEmitter)particle_GO.GetComponent(typeof(EllipsoidParticleEmitter));
		}
		else if (PlayerPrefs.GetString("Atmosphere", "Day") == "Rain")
		{
			particle_GO = (GameObject)UnityEngine.Object.Instantiate(rainparticles, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.Euler(180f, 0f, 0f));
			particle_GO.transform.parent = gameObject.GetComponent<Transform>();
			particle_GO.transform.localPosition = new Vector3(0f, 1385f, 1274f);
			Quaternion localRotation = particle_GO.transform.localRotation;
			localRotation.eulerAngles = Vector3.zero;
			particle_GO.transform.localRotation = localRotation;
			myParticleEmitter = (EllipsoidParticleEmitter)particle_GO.GetComponent(typeof(EllipsoidParticleEmitter));
		}
	}

	public virtual void findPlayerCarGameObject()
	{
		car_GO = GameObject.FindGameObjectWithTag("Car");
		target = car_GO.gameObject.transform;
	}

	public virtual void LateUpdate()
	{
		// While no car is found, each frame searches again and skips the follow step.
		if (car_GO == null)
		{
			findPlayerCarGameObject();
		}
		else if (playerDeath && !stopCamera)
		{
			// stopCamera latches, so endpoint is taken only once. Later frames only glide toward
			// it in the move step at the end.
			stopCamera = true;
			endpoint = transform.position;
			endpoint.z += 35;
		}
		else if (timeTrialDeath && !stopCamera)
		{
			stopCamera = true;
			endpoint = transform.position;
			endpoint.z += 35;
		}
		else if (!playerDeath && !stopCamera)
		{
			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;
			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			// The interpolation factor is damping times frame time. With rotationDamping 3 at 60
			// fps it is 0.05, so the angle closes about 5% of the gap each frame.
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
			Quaternion currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
			transform.position = target.position;
			Vector3 position = transform.position;
			position.x = CENTER_XAXIS;
			transform.position = position;
			// Backs the camera off by distance along the damped yaw. At yaw 0 with distance 20, it
			// sits 20 units behind the car in z.
			transform.position -= currentRotation * Vector3.forward * distance;
			position = transform.position;
			position.y = currentHeight;
			transform.position = position;
			lookAtVector = target.position;
			// The look-at point sits lookAtDistance ahead of the car, so the camera tilts down
			// toward the road in front.
			lookAtVector.z += lookAtDistance;
			lookAtVector.x = CENTER_XAXIS;
			if (smooth)
			{
				Quaternion to = Quaternion.LookRotation(lookAtVector - transform.position);
				transform.rotation = Quaternion.Slerp(transform.rotation, to, Time.deltaTime * damping);
			}
			else
			{
				transform.LookAt(lookAtVector);
			}
			// A zero endpoint marks "no glide" for the check at the end of this method.
			endpoint = Vector3.zero;
			stopCamera = false;
		}
		if (myParticleEmitter != null)
		{
			Vector3 localVelocity = myParticleEmitter.localVelocity;
			// Lerp clamps speed_factor to 0..1. At 0 the z velocity is -40, at 1 it is 50, and at
			// 0.5 it is 5.
			localVelocity.z = Mathf.Lerp(-40f, 50f, CarControl_MyScript.carControl_Instance.speed_factor);
			myParticleEmitter.localVelocity = localVelocity;
			Vector3 localPosition = particle_GO.transform.localPosition;
			// The emitter drifts further ahead as speed rises. At speed_factor 0.5 it sits at z
			// 1424.
			localPosition.z = Mathf.Lerp(1274f, 1574f, CarControl_MyScript.carControl_Instance.speed_factor);
			particle_GO.transform.localPosition = localPosition;
		}
		if (endpoint != Vector3.zero && transform.position != endpoint)
		{
			// MoveTowards stops exactly at endpoint, moving 30 units per second without overshoot.
			transform.position = Vector3.MoveTowards(transform.position, endpoint, 30f * Time.deltaTime);
		}
	}

	public virtual void changeCameraAngle()
	{
		// A stored 2 is kept, and any other value, missing included, is written back as 1. The
		// preset applied afterward is the same for both angles.
		if (PlayerPrefs.GetInt("CameraAngle", 1) == 2)
		{
			PlayerPrefs.SetInt("CameraAngle", 2);
			cameraAngle = 2;
		}
		else
		{
			PlayerPrefs.SetInt("CameraAngle", 1);
			cameraAngle = 1;
		}
		updateCameraValues();
	}

	public virtual void updateCameraValues()
	{
		// Fixed preset: the camera goes to height 14, 18 units behind the car, pitched about 30
		// degrees down.
		lookAtDistance = 10;
		distance = 20f;
		height = 14f;
		Vector3 position = transform.position;
		position.y = 14f;
		transform.position = position;
		position = transform.position;
		position.z = target.position.z - 18f;
		transform.position = position;
		Quaternion rotation = transform.rotation;
		Vector3 eulerAngles = rotation.eulerAngles;
		eulerAngles.x = 30.08419f;
		rotation.eulerAngles = eulerAngles;
		transform.rotation = rotation;
		lookAtVector.z = target.position.z + lookAtDistance;
	}

	public virtual void Main()
	{
	}
}

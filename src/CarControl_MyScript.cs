/*
 * Drives the player's car in a lane-based Unity driving game: it loads the chosen car's stats and
 * game settings from PlayerPrefs, turns keyboard, button or tilt input into sideways movement,
 * forward force and body tilt, and tracks speed, gear, distance, opposite-lane time and bonus
 * cash. Awake reads the car stats, and the Start coroutine wires up the camera, fade canvas,
 * player script and the HUD objects each mode needs. Update and FixedUpdate both read
 * playercar_Script, which Start assigns. Update applies input, gear and body tilt. FixedUpdate
 * clamps the car to the road, adds score, measures speed and recomputes the steering values that
 * the next Update uses. Collisions with traffic lead either to a fade-and-reset of the car or to
 * death, which sets flags mirrored on the player and camera scripts and starts the end-of-run
 * screens.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

[Serializable]
[AddComponentMenu("Assests/Scripts/CarControl_MyScript")]

public class CarControl_MyScript : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it points at the live car controller only while
	/// this component exists.
	/// </summary>
	[NonSerialized]
	public static CarControl_MyScript carControl_Instance;
	/// <summary>
	/// Compared with driveDirection to decide whether the opposite-lane HUD and timer are used; it
	/// is also the default when no "DriveDirections" preference is stored.
	/// </summary>
	public static int twoway_traffic = 2;
	public static string highscore = "Highscore";
	public GameObject camera_Obj;
	public MainScoreBoard_MyScript mainScoreBoard_Script;
	public MainCamera_MyScript cam_Script;
	public PlayerCar_MyScript playercar_Script;
	public string accelrationType;
	public float MAX_TIMESCALE;
	/// <summary>
	/// Upper speed limit of each of the five gears, filled by setCarPropertiesFromPreference and
	/// searched by updateCarGear.
	/// </summary>
	public int[] gearRatio;
	public bool challengeCompleted;
	public int gameSound;
	public GameObject unityAds_Android;
	public GameObject unityAds_IOS;
	/// <summary>
	/// currentSpeed divided by topSpeed: 0 at rest and 1 at top speed; it blends the acceleration
	/// force and the brake drag in testingControls.
	/// </summary>
	public float speed_factor;
	public Vector3 startingPosition;
	public AudioClip explosionsound;
	public GameObject explosionanim;
	private Vector3 toPos;
	public bool accelerationPressed;
	public string controlMode;
	public bool brakeApplied;
	public float maxTorque;
	public float topSpeed;
	public float brakeFactor;
	public GameObject collidedSound;
	/// <summary>
	/// Steering input, negative for left and positive for right; it drives both sideStep and
	/// steeringangle in updateCarControlValues.
	/// </summary>
	public float inputAxis;
	private string selectedCar;
	public bool death;
	public bool timeTrailEnded;
	public string gameMode;
	public float distance;
	/// <summary>
	/// Seconds spent on the opposite-traffic side, grown by calculateOppositeDistanceTime.
	/// </summary>
	public float oppositeDistanceTime;
	public float highSpeedTime;
	public float bonusCash;
	public int MAXOVERTAKE_SCORE;
	/// <summary>
	/// Rigidbody speed times 1.6, rounded to a whole number in FixedUpdate.
	/// </summary>
	public float currentSpeed;
	private bool mobileDevice;
	/// <summary>
	/// 1 normally, 2 when the "DoubleCash" preference is anything other than "false"; it scales
	/// bonus cash.
	/// </summary>
	private int doubleCashMutiplier;
	/// <summary>
	/// Overwritten in Awake from the selected car's steering stat, so the constructor value only
	/// lasts until then.
	/// </summary>
	private float maxSteeringAngle;
	private float maxSteeringAngle_testing;
	/// <summary>
	/// Yaw in degrees for this frame, applied to the car's rotation and to the body's target
	/// rotation.
	/// </summary>
	private float steeringangle;
	public GameObject skidSound_GO;
	public float carBody_startingPosition;
	public float ALLCAR_MAXSPEED;
	/// <summary>
	/// X coordinate that splits the road into its two sides for the opposite-lane timer.
	/// </summary>
	private float OPPOSITEDIRECTION_MAX;
	public bool gamePaused;
	public int driveDirection;
	public string atmosphereName;
	public GameObject carbody;
	public float bottomSpeed;
	public bool boundaryCollided;
	/// <summary>
	/// Left and right x limits of the road; the car is snapped back to these when it goes past
	/// them.
	/// </summary>
	private float leftBoundAxis;
	private float rightBoundAxis;
	private float trans_z;
	/// <summary>
	/// Sideways translation applied per frame, from updateCarControlValues.
	/// </summary>
	private float sideStep;
	public int policeCar_Killed;
	public bool bonusMode;
	public GameObject headlights;
	public GameObject coplights;
	public string turnDirection;
	public GameObject dailyBonusCash_GO;
	private GameObject dailyBonusCash_text_obj;
	private GameObject dailyBonusCash_text;
	public GameObject oppositedirectiontime_GO;
	private GameObject oppositedirectiontime_text;
	private GameObject oppositedirectiontime_text_obj;
	public GameObject timeTrial_GO;
	private GameObject timeTrail_text;
	private GameObject timeTrail_text_obj;
	public GameObject scoreboard_GO;
	private GameObject score_text_obj;
	public float enginePitch;
	public bool extraLifeShown;
	/// <summary>
	/// Starts at -1 so that the first updateCarGear call counts as a shift up and opens the
	/// gear-shift window.
	/// </summary>
	public int previousGear;
	public string OppoTraffic;
	public float handlingFactor;
	public bool timeTrailDeath;
	public FadingCanvasScript fadeObject_script;
	private float[] scalefactor_Array;
	public GameObject[] carTiersPrefabs;
	public Text rearNumberPlate;
	public Animator anim;
	public string ACCELERATING_ANIM;
	public string GEARSHIFT_ANIM;
	public string BRAKE_ANIM;
	public string TURNLEFT_ANIM;
	public string TURNRIGHT_ANIM;
	public string STRAIGHT_ANIM;
	public string IDLE_ANIM;
	/// <summary>
	/// carXAnimation holds the pitch state (idle, accelerate, gear shift or brake) and
	/// carZAnimation holds the roll state; rotateCarBody compares them against the trigger-name
	/// fields.
	/// </summary>
	public string carXAnimation;
	public string carZAnimation;
	/// <summary>
	/// Real-time deadline until which accelerating shows the gear-shift pitch instead of the
	/// accelerate pitch.
	/// </summary>
	public float gearShiftingTime;
	/// <summary>
	/// Set by checkTurnSkidMarks while the body leans hard at more than 100 speed; cleared on
	/// death.
	/// </summary>
	public bool leftTurnSkid;
	public bool rightTurnSkid;
	public GameObject leftOvertakeCollider;
	public GameObject rightOvertakeCollider;
	public AudioSource engineSound;
	public AudioClip engineSound_Clip;
	private Color red_color;
	private Color green_color;
	public GameObject policecar;
	public GameObject policeCar_Obj;
	private float rotation_x;
	private float rotation_z;
	private float inputrotationaxis_z;
	/// <summary>
	/// Speed range of the current gear; enginePitch is the fraction of the way through it.
	/// </summary>
	private float gearMinValue;
	private float gearMaxValue;
	/// <summary>
	/// Rate used for the Lerp of body rotation and height; it is multiplied by Time.deltaTime.
	/// </summary>
	private int rotation_speed;
	public Rigidbody playerCar_RigidBody;
	public Transform playerCar_Transform;
	public Transform carBody_Transform;
	public GameObject car_shadow;
	private GUIText oppositedirectiontime_GUIText;
	private GUIText dailyBonusText_GUIText;
	/// <summary>
	/// Sideways speed multiplier used with no steering input: twice the car's top-handling stat.
	/// </summary>
	private int topHandling;
	/// <summary>
	/// True while currentSpeed is within 3 of topSpeed; it is passed to the score board's normal
	/// score.
	/// </summary>
	private bool highspeedReached;
	private float handMultiplier;

	public CarControl_MyScript()
	{
		// Five gears; updateCarGear uses the index into this array as the gear number.
		this.gearRatio = new int[5];
		this.controlMode = "BUTTONS";
		this.doubleCashMutiplier = 1;
		this.maxSteeringAngle = 600f;
		this.maxSteeringAngle_testing = 500f;
		this.ALLCAR_MAXSPEED = 250f;
		this.OPPOSITEDIRECTION_MAX = 53f;
		this.bottomSpeed = 25f;
		this.leftBoundAxis = 46.5f;
		this.rightBoundAxis = 59.38f;
		// The -1 start makes gear 0 look like an upward shift on the first frame.
		this.previousGear = -1;
		this.scalefactor_Array = new float[]{
			69.40075f,
			48.9216f,
			49.5734f,
			69.40075f,
			53.49561f,
			48f,
			72.75648f,
			50.46816f,
			48.9216f,
			51.77296f,
			69.40075f,
			48.9216f,
			48.62921f,
			48.9216f,
			54.16692f,
			48.9216f,
			54.99483f,
			48.9216f,
			54.47668f,
			48.9216f,
			69.40075f,
			53.47468f,
			53.31061f,
			48.9216f,
			52.62442f,
			48.9216f,
			54.56669f,
			48.9216f,
			55.89879f,
			48.9216f
		};
		this.ACCELERATING_ANIM = "Acceleration_Trigger";
		this.GEARSHIFT_ANIM = "GrearShift_Trigger";
		this.BRAKE_ANIM = "Brake_Trigger";
		this.TURNLEFT_ANIM = "TurnLeft_Trigger";
		this.TURNRIGHT_ANIM = "TurnRight_Trigger";
		this.STRAIGHT_ANIM = "Straight_Trigger";
		this.IDLE_ANIM = "Idle_Trigger";
		this.rotation_speed = 14;
	}

	public virtual void Awake()
	{
		carControl_Instance = this;
		// -1 leaves the frame rate to the platform default.
		Application.targetFrameRate = -1;
		// selectedCar must be read before setCarPropertiesFromPreference, which looks up stats by
		// this name; "Van" is the fallback.
		this.selectedCar = PlayerPrefs.GetString("SelectedCar", "Van");
		this.setCarPropertiesFromPreference();
		this.gameMode = PlayerPrefs.GetString("GameMode", "Endless");
		this.camera_Obj = GameObject.FindGameObjectWithTag("MainCamera");
	}

	/// <summary>
	/// A coroutine so it can wait half a second for the Player-tagged object if it is not there
	/// yet.
	/// </summary>
	public virtual IEnumerator Start()
	{
		this.playerCar_RigidBody = gameObject.GetComponent<Rigidbody>();
		this.playerCar_Transform = gameObject.GetComponent<Transform>();
		this.carBody_Transform = this.carbody.gameObject.GetComponent<Transform>();
		// mobileDevice picks realControls and tilt or button input over keyboard testingControls,
		// and changes how rotateCarBody reads steering.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			this.mobileDevice = true;
		} else {
			this.mobileDevice = false;
		}
		this.cam_Script = (MainCamera_MyScript)this.camera_Obj.GetComponent("MainCamera_MyScript");
		GameObject fadeObject = GameObject.FindGameObjectWithTag("FadeObject");
		this.fadeObject_script = (FadingCanvasScript)fadeObject.GetComponent("FadingCanvasScript");
		this.fadeObject_script.fadeInCanvas();
		// The stored preference, defaulting to "TILT", replaces the constructor's "BUTTONS".
		this.controlMode = PlayerPrefs.GetString("ControlType", "TILT");
		this.accelrationType = PlayerPrefs.GetString("AccelerationType", "Manual");
		this.anim = (Animator)gameObject.GetComponent(typeof(Animator));
		this.carZAnimation = this.STRAIGHT_ANIM;
		this.carXAnimation = this.IDLE_ANIM;
		this.setDoubleCashMultiplier();
		this.driveDirection = PlayerPrefs.GetInt("DriveDirections", twoway_traffic);
		// Resting height of the body; rotateCarBody lifts the body 0.1 above it while turning and
		// returns it here otherwise.
		this.carBody_startingPosition = this.carBody_Transform.localPosition.y;
		this.playerCar_Transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		// Reused by setNewTimeTrialPosition as the base for every reset.
		this.startingPosition = new Vector3(52.98f, -1.4f, -5.357143f);
		this.playerCar_Transform.position = this.startingPosition;
		// A daily bonus creates the cash HUD and sets bonusMode, so FixedUpdate calls
		// calculateBonusCash every step.
		if (PlayerPrefs.GetInt("DailyBonus", 0) == 1) {
			this.dailyBonusCash_text_obj = (GameObject)Instantiate(this.dailyBonusCash_GO, new Vector3(48.75072f, -3.04f, 8.13431f), Quaternion.identity);
			this.dailyBonusCash_text = GameObject.FindGameObjectWithTag("DailyBonusCash");
			this.dailyBonusText_GUIText = dailyBonusCash_text.GetComponent<GUIText>();
			this.bonusMode = true;
		}
		// The opposite-lane HUD and OppoTraffic side exist only in two-way traffic;
		// checkOppositeDirection and updateOppositeDirectionText depend on them.
		if (this.driveDirection == twoway_traffic) {
			this.oppositedirectiontime_text_obj = (GameObject)Instantiate(this.oppositedirectiontime_GO, new Vector3(48.75072f, -3.04f, 8.13431f), Quaternion.identity);
			this.oppositedirectiontime_text = GameObject.FindGameObjectWithTag("OppositeDirectionTime");
			this.oppositedirectiontime_GUIText = oppositedirectiontime_text.GetComponent<GUIText>();
			this.OppoTraffic = PlayerPrefs.GetString("OppositeTraffic", "LeftSide");
		}
		// Challenge and OneOnOne runs have no overtake colliders.
		if (this.gameMode == "Challenge" || this.gameMode == "OneOnOne") {
			Destroy(this.leftOvertakeCollider);
			Destroy(this.rightOvertakeCollider);
		}
		this.playerCar_RigidBody.velocity = new Vector3(0f, 0f, 30f);
		GameObject player_obj = GameObject.FindGameObjectWithTag("Player");
		// A single retry; the object is looked up once more after 0.5 seconds.
		if (player_obj == null) {
			yield return new WaitForSeconds(0.5f);
			player_obj = GameObject.FindGameObjectWithTag("Player");
		}
		this.playercar_Script = (PlayerCar_MyScript)player_obj.GetComponent("PlayerCar_MyScript");
		// The score board exists only outside Challenge, PoliceChase and OneOnOne; every call on
		// mainScoreBoard_Script in FixedUpdate is guarded by the same mode test.
		if (this.gameMode != "Challenge" && this.gameMode != "PoliceChase" && this.gameMode != "OneOnOne") {
			this.score_text_obj = (GameObject)Instantiate(this.scoreboard_GO, new Vector3(47.75f, -3.02f, 8.13431f), Quaternion.identity);
			GameObject scoreboard = GameObject.FindGameObjectWithTag("ScoreBoard");
			this.mainScoreBoard_Script = (MainScoreBoard_MyScript)scoreboard.GetComponent("MainScoreBoard_MyScript");
		}
		this.checkAndAddHeadLights();
		this.setInitialSpeed();
		// HUD texts start hidden; the matching show methods bring them back.
		this.hideScoreText();
		this.hideOppositeTimeText();
		this.hideBonusText();
		// Lowers the center of mass well below the car.
		this.playerCar_RigidBody.centerOfMass = new Vector3(0f, -9f, 0f);
	}

	/// <summary>
	/// Only the exact string "false" gives a multiplier of 1; any other stored value gives 2.
	/// </summary>
	public virtual void setDoubleCashMultiplier()
	{
		if (PlayerPrefs.GetString("DoubleCash", "false") == "false") {
			this.doubleCashMutiplier = 1;
		} else {
			this.doubleCashMutiplier = 2;
		}
	}

	/// <summary>
	/// Builds semi-transparent red and green colors in the red_color and green_color fields.
	/// </summary>
	public virtual void setColor()
	{
		Color empty = default(Color);
		empty.r = 1f;
		empty.g = 0f;
		empty.b = 0f;
		empty.a = 0.49019608f;
		this.red_color = empty;
		empty.r = 0.07450981f;
		empty.g = 1f;
		empty.b = 0f;
		empty.a = 0.49019608f;
		this.green_color = empty;
	}

	/// <summary>
	/// Gives the car a slow forward velocity of 3 on the z axis; it is used after setup and after
	/// every reset.
	/// </summary>
	public virtual void setInitialSpeed()
	{
		this.playerCar_RigidBody.velocity = new Vector3(0f, 0f, 3f);
	}

	/// <summary>
	/// The plate text is stored per car under "&lt;car name&gt;_number". For three of the cars it
	/// is wrapped onto two lines.
	/// </summary>
	public virtual void setNumberPlate()
	{
		string number = PlayerPrefs.GetString(this.selectedCar + "_number", "AP 29 BB 1144");
		if (this.selectedCar == "Buick_GNX" || this.selectedCar == "Chevrolet_Camaro_ZLR" || this.selectedCar == "Koenigsegg_Agera") {
			number = this.getNumberAfterSplit(number);
		}
		this.rearNumberPlate.text = number;
	}

	/// <summary>
	/// Splits after the sixth character. "AP 29 BB 1144" (13 characters) becomes "AP 29 " plus a
	/// line break plus "BB 1144". Strings of six characters or fewer come back unchanged.
	/// </summary>
	public virtual string getNumberAfterSplit(string num)
	{
		if (num.Length > 6) {
			int length = num.Length - 6;
			string s1 = num.Substring(0, 6);
			string s2 = num.Substring(6, length);
			num = s1 + "\n" + s2;
		}
		return num;
	}

	/// <summary>
	/// In any atmosphere other than Day, Desert or Rain, spawns headlights as a child of the car
	/// body and turns off the car shadow.
	/// </summary>
	public virtual void checkAndAddHeadLights()
	{
		this.atmosphereName = PlayerPrefs.GetString("Atmosphere", "Day");
		if (this.atmosphereName != "Day" && this.atmosphereName != "Desert" && this.atmosphereName != "Rain") {
			GameObject headLights_comp = (GameObject)Instantiate(this.headlights, new Vector3(this.playerCar_Transform.position.x, this.playerCar_Transform.position.y, this.playerCar_Transform.position.z), Quaternion.identity);
			headLights_comp.transform.parent = this.carBody_Transform;
			headLights_comp.transform.localScale = Vector3.one;
			Vector3 headLights_pos = headLights_comp.transform.position;
			// The light is placed in world space using this object's local scale: y is set to the
			// scale's y, and z is moved back by the scale's z.
			headLights_pos.y = gameObject.transform.localScale.y;
			headLights_comp.transform.position = headLights_pos;
			headLights_pos = headLights_comp.transform.position;
			headLights_pos.z = headLights_comp.transform.position.z - gameObject.transform.localScale.z;
			headLights_comp.transform.position = headLights_pos;
			this.car_shadow.SetActive(false);
		}
	}

	/// <summary>
	/// Finds the first gear whose limit is above currentSpeed. With topSpeed 200, the ratios are
	/// 40, 80, 120, 160 and 215. A speed of 100 stops at index 2 (120 &gt; 100), so the range is 80
	/// to 120 and enginePitch = (100 - 80) / 40 = 0.5.
	/// </summary>
	public virtual void updateCarGear()
	{
		int i = 0;
		for (; i < this.gearRatio.Length; i++) {
			if (this.gearRatio[i] > this.currentSpeed) {
				break;
			}
		}
		if (i == 0) {
			this.gearMinValue = 0f;
		} else {
			this.gearMinValue = this.gearRatio[i - 1];
		}
		this.gearMaxValue = this.gearRatio[i];
		// Only an upward change of gear opens the half-second gear-shift window in real time;
		// shifting down does not.
		if (this.previousGear < i) {
			this.gearShiftingTime = Time.realtimeSinceStartup + 0.5f;
		}
		this.previousGear = i;
		this.enginePitch = (this.currentSpeed - this.gearMinValue) / (this.gearMaxValue - this.gearMinValue);
	}

	/// <summary>
	/// Time on the opposite side grows only while the car is on that side: for "LeftSide" when x is
	/// below 53, for "RightSide" when x is above 53.
	/// </summary>
	public virtual void checkOppositeDirection()
	{
		if (this.OppoTraffic == "LeftSide") {
			if (!(this.playerCar_Transform.position.x >= this.OPPOSITEDIRECTION_MAX)) {
				this.calculateOppositeDistanceTime();
			}
		} else if (this.OppoTraffic == "RightSide") {
			if (!(this.playerCar_Transform.position.x <= this.OPPOSITEDIRECTION_MAX)) {
				this.calculateOppositeDistanceTime();
			}
		}
	}

	/// <summary>
	/// Shows the opposite-lane time to one decimal, adding a ▲ marker while the car is currently on
	/// the opposite side.
	/// </summary>
	public virtual void updateOppositeDirectionText()
	{
		if (this.OppoTraffic == "LeftSide") {
			if (!(this.playerCar_Transform.position.x >= this.OPPOSITEDIRECTION_MAX)) {
				this.oppositedirectiontime_GUIText.text = Language.Get("OPPOSITE_TIME") + "\n" + this.oppositeDistanceTime.ToString("F1") + "▲";
				return;
			}
		} else if (this.OppoTraffic == "RightSide" && !(this.playerCar_Transform.position.x <= this.OPPOSITEDIRECTION_MAX)) {
			this.oppositedirectiontime_GUIText.text = Language.Get("OPPOSITE_TIME") + "\n" + this.oppositeDistanceTime.ToString("F1") + "▲";
			return;
		}
		this.oppositedirectiontime_GUIText.text = Language.Get("OPPOSITE_TIME") + "\n" + this.oppositeDistanceTime.ToString("F1");
	}

	/// <summary>
	/// Nothing moves while paused or dead. carControls applies the sideStep and steeringangle that
	/// the previous FixedUpdate computed.
	/// </summary>
	public virtual void Update()
	{
		if (!this.playercar_Script.gamePaused && !this.death) {
			this.carControls();
			this.updateCarGear();
			this.rotateCarBody();
		}
	}

	/// <summary>
	/// Copies the pause flag from the player script every physics step, so any other value written
	/// to gamePaused only lasts until the next step.
	/// </summary>
	public virtual void FixedUpdate()
	{
		this.gamePaused = this.playercar_Script.gamePaused;
		if (this.death) {
			this.leftTurnSkid = false;
			this.rightTurnSkid = false;
			this.hideBonusText();
			this.hideOppositeTimeText();
		} else if (this.timeTrailEnded) {
			this.death = true;
			this.playercar_Script.playerdeath = true;
			this.cam_Script.playerDeath = true;
			this.stopCar();
			StartCoroutine(this.showGameOverScreen());
		} else if (!this.playercar_Script.gamePaused) {
			if (this.driveDirection == twoway_traffic) {
				this.checkOppositeDirection();
				if (this.gameMode != "Challenge" && this.gameMode != "PoliceChase" && this.gameMode != "OneOnOne" && this.driveDirection == twoway_traffic && this.currentSpeed > 30f) {
					this.updateOppositeDirectionText();
				}
			}
			// Past 46.44 on the left the car is snapped to 46.5, and past 59.5 on the right it is
			// snapped to 59.38, both slightly inside the road.
			if (!(transform.position.x >= 46.44f)) {
				Vector3 clamped_pos = transform.position;
				clamped_pos.x = this.leftBoundAxis;
				transform.position = clamped_pos;
			} else if (!(transform.position.x <= 59.5f)) {
				Vector3 clamped_pos = transform.position;
				clamped_pos.x = this.rightBoundAxis;
				transform.position = clamped_pos;
			}
			// Bonus mode adds bonus cash; normal score is added only in the modes that have a
			// score board.
			if (this.bonusMode) {
				this.calculateBonusCash();
			}
			if (this.gameMode != "Challenge" && this.gameMode != "PoliceChase" && this.gameMode != "OneOnOne") {
				this.mainScoreBoard_Script.AddNormalScore(this.currentSpeed, this.highspeedReached);
			}
			// The scoring, distance and skid steps above use currentSpeed from the previous step,
			// because it is recomputed only further down.
			this.calculateDistance();
			this.checkTurnSkidMarks();
			this.checkCarPositionForReset();
			// Braking breaks the overtake combo in the modes that have a score board.
			if (this.brakeApplied && this.gameMode != "Challenge" && this.gameMode != "PoliceChase" && this.gameMode != "OneOnOne") {
				this.mainScoreBoard_Script.resetOvertakeCombo((int)this.currentSpeed);
			}
			this.updateInputAxis();
			// For example, a velocity magnitude of 50 gives 80 after scaling and rounding.
			this.currentSpeed = this.playerCar_RigidBody.velocity.magnitude * 1.6f;
			this.currentSpeed = Mathf.Round(this.currentSpeed);
			this.speed_factor = this.currentSpeed / this.topSpeed;
			this.updateCarControlValues();
			this.playEngineSound();
		}
	}

	/// <summary>
	/// Ends a OneOnOne run: hides controls, marks death on all three scripts, freezes the car and
	/// shows the result screen after a delay.
	/// </summary>
	public virtual void setOneOnOneEnded(bool leading)
	{
		this.playercar_Script.hideControls();
		this.death = true;
		this.playercar_Script.playerdeath = true;
		this.cam_Script.playerDeath = true;
		this.stopCar();
		StartCoroutine(this.showOneOnOneScreen(leading));
	}

	/// <summary>
	/// Tilt or automatic acceleration reads the accelerometer. Otherwise held turn buttons ramp the
	/// axis at 2 per second up to about ±0.98, which takes roughly half a second from zero. With no
	/// turn held, the axis eases back toward 0.
	/// </summary>
	public virtual void updateInputAxis()
	{
		if (this.controlMode == "TILT" || this.accelrationType == "Automatic") {
			this.checkAndUpdateInputAxis();
		} else if (this.turnDirection == "Right" && this.inputAxis < 0.98f) {
			this.inputAxis += 2f * Time.deltaTime;
		} else if (this.turnDirection == "Left" && this.inputAxis > -0.98f) {
			this.inputAxis -= 2f * Time.deltaTime;
		} else {
			this.inputAxis = Mathf.Lerp(this.inputAxis, 0f, 10f * Time.deltaTime);
		}
	}

	/// <summary>
	/// Ignores tilt that would push the car further past a road edge it has already reached, and
	/// zeroes the axis instead.
	/// </summary>
	public virtual void checkAndUpdateInputAxis()
	{
		if (!(transform.position.x < this.rightBoundAxis) && Input.acceleration.x > 0f) {
			this.inputAxis = 0f;
			return;
		}
		if (!(transform.position.x > this.leftBoundAxis) && Input.acceleration.x < 0f) {
			this.inputAxis = 0f;
			return;
		}
		this.inputAxis = Input.acceleration.x;
	}

	/// <summary>
	/// Resets the car when it leaves the wider band 45.3 to 60.66 in x or drops below -1.69 in y.
	/// </summary>
	public virtual void checkCarPositionForReset()
	{
		if (this.playerCar_Transform.position.x >= 45.3f && this.playerCar_Transform.position.x <= 60.66f && this.playerCar_Transform.position.y >= -1.69f && this.currentSpeed >= -2f) {
			return;
		}
		StartCoroutine(this.resetCarPosition());
	}

	/// <summary>
	/// Compares the body's quaternion z component, not an angle in degrees, against ±0.085. A
	/// negative lean means a left skid and a positive lean a right skid, and only above 100 speed.
	/// </summary>
	public virtual void checkTurnSkidMarks()
	{
		if (this.carBody_Transform.rotation.z < -0.085f && !(this.currentSpeed <= 100f)) {
			this.leftTurnSkid = true;
			this.rightTurnSkid = false;
		} else if (this.carBody_Transform.rotation.z > 0.085f && !(this.currentSpeed <= 100f)) {
			this.leftTurnSkid = false;
			this.rightTurnSkid = true;
		} else {
			this.leftTurnSkid = false;
			this.rightTurnSkid = false;
		}
	}

	/// <summary>
	/// Idle holds the pitch at 1. Otherwise the pitch rises with progress through the gear: at
	/// enginePitch 0.5 it is 1.5.
	/// </summary>
	public virtual void playEngineSound()
	{
		if (this.engineSound != null) {
			if (this.carXAnimation == IDLE_ANIM) {
				this.engineSound.pitch = 1f;
			} else {
				this.engineSound.pitch = 1f + this.enginePitch;
			}
		}
	}

	/// <summary>
	/// Adds a looping engine AudioSource to the camera when sound is on and none exists yet; when
	/// sound is off, any existing one is removed.
	/// </summary>
	public virtual void checkAndCreateGameSound()
	{
		if (PlayerPrefs.GetInt("GameSound", 1) == 1 && this.engineSound == null) {
			this.gameSound = 1;
			this.engineSound = (AudioSource)this.camera_Obj.gameObject.AddComponent(typeof(AudioSource));
			this.engineSound.clip = this.engineSound_Clip;
			this.engineSound.Play();
			this.engineSound.loop = true;
			this.engineSound.volume = 0.45f;
		} else {
			this.gameSound = 0;
			if (this.engineSound != null) {
				Destroy(this.engineSound);
			}
		}
	}

	/// <summary>
	/// Steering for the body tilt comes from inputAxis on mobile and from the Horizontal axis
	/// elsewhere. Full input at 60 fps gives 2600 / 60 ≈ 43, which is then capped at 15 toward the
	/// turn's side.
	/// </summary>
	public virtual void rotateCarBody()
	{
		this.rotation_x = 0f;
		this.rotation_z = 0f;
		if (this.mobileDevice) {
			this.inputrotationaxis_z = 2600f * this.inputAxis * Time.deltaTime;
		} else {
			this.inputrotationaxis_z = 2600f * Input.GetAxis("Horizontal") * Time.deltaTime;
		}
		this.toPos = this.carBody_Transform.localPosition;
		// The left-turn branch caps only the negative side at -15, and the right-turn branch caps
		// only the positive side at 15.
		if (this.carZAnimation == this.TURNLEFT_ANIM) {
			this.toPos.y = this.carBody_startingPosition + 0.1f;
			if (this.inputrotationaxis_z > -15f) {
				this.rotation_z = this.inputrotationaxis_z;
			} else {
				this.rotation_z = -15f;
			}
		} else if (this.carZAnimation == this.TURNRIGHT_ANIM) {
			this.toPos.y = this.carBody_startingPosition + 0.1f;
			if (this.inputrotationaxis_z < 15f) {
				this.rotation_z = this.inputrotationaxis_z;
			} else {
				this.rotation_z = 15f;
			}
		} else {
			this.toPos.y = this.carBody_startingPosition;
		}
		// Pitch per state: braking leans 3, a gear shift leans 2, accelerating leans -3, and idle
		// leans 0.
		if (this.carXAnimation == this.BRAKE_ANIM) {
			this.rotation_x = 3f;
		} else if (this.carXAnimation == this.GEARSHIFT_ANIM) {
			this.rotation_x = 2f;
		} else if (this.carXAnimation == this.ACCELERATING_ANIM) {
			this.rotation_x = -3f;
		} else {
			this.rotation_x = 0f;
		}
		// Eases toward the target rather than snapping to it, so the tilt builds over several
		// frames.
		this.carBody_Transform.rotation = Quaternion.Lerp(this.carBody_Transform.rotation, Quaternion.Euler(this.rotation_x, this.steeringangle, this.rotation_z), Time.deltaTime * this.rotation_speed);
		this.carBody_Transform.localPosition = Vector3.Lerp(this.carBody_Transform.localPosition, this.toPos, Time.deltaTime * this.rotation_speed);
	}

	/// <summary>
	/// These texts exist only when the daily bonus was active in Start, hence the null check.
	/// </summary>
	public virtual void hideBonusText()
	{
		if (this.dailyBonusCash_text_obj != null) {
			this.dailyBonusCash_text_obj.SetActive(false);
		}
	}

	public virtual void showBonusText()
	{
		if (this.dailyBonusCash_text_obj != null) {
			this.dailyBonusCash_text_obj.SetActive(true);
		}
	}

	/// <summary>
	/// Created only in two-way traffic, hence the null check.
	/// </summary>
	public virtual void hideOppositeTimeText()
	{
		if (this.oppositedirectiontime_text_obj != null) {
			this.oppositedirectiontime_text_obj.SetActive(false);
		}
	}

	public virtual void showOppositeTimeText()
	{
		if (this.oppositedirectiontime_text_obj != null) {
			this.oppositedirectiontime_text_obj.SetActive(true);
		}
	}

	/// <summary>
	/// The score text is hidden by moving it to x = 0 rather than deactivating it; showScoreText
	/// moves it back to its spawn x of 47.75.
	/// </summary>
	public virtual void hideScoreText()
	{
		if (this.score_text_obj != null) {
			Vector3 hide_pos = this.score_text_obj.transform.position;
			hide_pos.x = 0f;
			this.score_text_obj.transform.position = hide_pos;
		}
	}

	public virtual void showScoreText()
	{
		if (this.score_text_obj != null) {
			Vector3 show_pos = this.score_text_obj.transform.position;
			show_pos.x = 47.75f;
			this.score_text_obj.transform.position = show_pos;
		}
	}

	/// <summary>
	/// Scales the car's stats into control values: torque is acceleration / 3, handling and
	/// steering are multiplied by 1.4, and brake drag is brake / 12. Gear limits are evenly spaced
	/// at topSpeed / 5, and the last one gets an extra 15 so top speed stays inside fifth gear.
	/// </summary>
	public virtual void setCarPropertiesFromPreference()
	{
		GameObject setterAndGetter_GO = GameObject.FindGameObjectWithTag("SetterAndGetter");
		CarUpgradeLevel_SetandGet CarSetandGet = (CarUpgradeLevel_SetandGet)setterAndGetter_GO.GetComponent("CarUpgradeLevel_SetandGet");
		this.maxTorque = CarSetandGet.getAcceleration(this.selectedCar) / 3f;
		this.topSpeed = CarSetandGet.getSpeed(this.selectedCar);
		this.handlingFactor = CarSetandGet.getHandling(this.selectedCar) * 1.4f;
		this.maxSteeringAngle = CarSetandGet.getSteeringAngle(this.selectedCar) * 1.4f;
		this.brakeFactor = CarSetandGet.getBrake(this.selectedCar) / 12f;
		this.MAXOVERTAKE_SCORE = CarSetandGet.getMaxOvertakeScore(this.selectedCar);
		float speed_spacing = this.topSpeed / 5f;
		for (int i = 0; i < this.gearRatio.Length; i++) {
			if (i == 4) {
				this.gearRatio[i] = (int)((i + 1) * speed_spacing + 15f);
			} else {
				this.gearRatio[i] = (int)((i + 1) * speed_spacing);
			}
		}
		this.topHandling = (int)(CarSetandGet.getTopHandling(this.selectedCar) * 2f);
	}

	/// <summary>
	/// Adds 2.2 × speed × seconds / 3600, so one second at 100 adds about 0.061.
	/// </summary>
	public virtual void calculateDistance()
	{
		this.distance += 2.2f * this.currentSpeed * Time.deltaTime / 3600f;
	}

	public virtual void calculateOppositeDistanceTime()
	{
		this.oppositeDistanceTime += Time.deltaTime;
	}

	/// <summary>
	/// At speed 100 with double cash, each second adds 2 × 100 × 0.25 = 50. The text shows the
	/// total rounded to a whole number.
	/// </summary>
	public virtual void calculateBonusCash()
	{
		this.bonusCash += this.doubleCashMutiplier * this.currentSpeed * Time.deltaTime * 0.25f;
		this.dailyBonusText_GUIText.text = Language.Get("SPEED_CASH") + "\n" + Mathf.RoundToInt(this.bonusCash);
	}

	/// <summary>
	/// On desktop the steering input is the Horizontal axis. The sideways multiplier blends from
	/// topHandling with no steering to 3 × handlingFactor at full lock; for example, half input
	/// lands halfway between the two.
	/// </summary>
	public virtual void updateCarControlValues()
	{
		if (!this.mobileDevice) {
			this.inputAxis = Input.GetAxis("Horizontal");
		}
		float steeringFactor = this.inputAxis;
		if (steeringFactor < 0f) {
			steeringFactor *= -1f;
		}
		// steeringangle is multiplied by Time.deltaTime, so the yaw depends on the frame time as
		// well as on the input.
		this.steeringangle = this.maxSteeringAngle * this.inputAxis * Time.deltaTime;
		this.handMultiplier = Mathf.Lerp(this.topHandling, 3f * this.handlingFactor, steeringFactor);
		this.sideStep = Time.deltaTime * this.inputAxis * this.handMultiplier;
	}

	public virtual void carControls()
	{
		if (this.mobileDevice) {
			this.realControls();
		} else {
			this.testingControls();
		}
	}

	/// <summary>
	/// Mobile path. Past the left edge with no rightward input, or past the right edge with no
	/// leftward input, the car is pinned to the edge with rotations zeroed and boundaryCollided
	/// set. Otherwise sideStep and the yaw are applied.
	/// </summary>
	public virtual void realControls()
	{
		if (!(this.playerCar_Transform.position.x >= this.leftBoundAxis) && !(this.inputAxis * 10f > 0f)) {
			if (this.inputAxis < 0f) {
				this.inputAxis = 0f;
			}
			Vector3 left_pos = this.playerCar_Transform.position;
			left_pos.x = this.leftBoundAxis;
			this.playerCar_Transform.position = left_pos;
			this.playerCar_RigidBody.transform.eulerAngles = Vector3.zero;
			this.carBody_Transform.eulerAngles = Vector3.zero;
			this.steeringangle = 0f;
			this.boundaryCollided = true;
			this.carZAnimation = this.IDLE_ANIM;
		} else if (!(this.playerCar_Transform.position.x <= this.rightBoundAxis) && !(this.inputAxis * 10f < 0f)) {
			if (this.inputAxis > 0f) {
				this.inputAxis = 0f;
			}
			Vector3 right_pos = this.playerCar_Transform.position;
			right_pos.x = this.rightBoundAxis;
			this.playerCar_Transform.position = right_pos;
			this.playerCar_RigidBody.transform.eulerAngles = Vector3.zero;
			this.carBody_Transform.eulerAngles = Vector3.zero;
			this.steeringangle = 0f;
			this.boundaryCollided = true;
			this.carZAnimation = this.IDLE_ANIM;
		} else {
			this.setTurnAnimation();
			// While a reset fade is running (timeTrailDeath), the car is not moved or turned.
			if (!this.timeTrailDeath) {
				this.playerCar_Transform.Translate(new Vector3(this.sideStep, 0f, 0f));
				Quaternion car_quat = this.playerCar_RigidBody.transform.rotation;
				car_quat.eulerAngles = new Vector3(0f, this.steeringangle, 0f);
				this.playerCar_RigidBody.transform.rotation = car_quat;
			}
			this.boundaryCollided = false;
		}
		// Counts time spent within 3 of top speed and marks highspeedReached for the score board.
		if (this.currentSpeed >= this.topSpeed - 3f) {
			this.highspeedReached = true;
			this.highSpeedTime += Time.deltaTime;
			Debug.Log("highSpeedTime= " + this.highSpeedTime);
		} else {
			this.highspeedReached = false;
		}
	}

	/// <summary>
	/// Input inside ±0.001 counts as no turn, and rotateCarBody treats IDLE_ANIM as straight.
	/// </summary>
	public virtual void setTurnAnimation()
	{
		if (this.inputAxis < -0.001f) {
			this.carZAnimation = this.TURNLEFT_ANIM;
		} else if (this.inputAxis > 0.001f) {
			this.carZAnimation = this.TURNRIGHT_ANIM;
		} else {
			this.carZAnimation = this.IDLE_ANIM;
		}
	}

	/// <summary>
	/// Keyboard path. Below bottomSpeed the car is pushed forward automatically at 10 × maxTorque.
	/// Holding up below top speed applies a force that fades from 4× to 1× maxTorque as
	/// speed_factor rises: maxTorque 10 at half speed gives 25. At or above top speed, holding up
	/// applies no force.
	/// </summary>
	public virtual void testingControls()
	{
		if (this.currentSpeed < this.bottomSpeed) {
			this.playerCar_RigidBody.AddForce(Vector3.forward * this.maxTorque * 10f);
			this.accelerationPressed = false;
			this.playerCar_RigidBody.drag = 0.01f;
		} else if (this.currentSpeed >= this.topSpeed && Input.GetKey("up")) {
			this.currentSpeed = this.topSpeed;
			this.playerCar_RigidBody.drag = 0.01f;
			this.accelerationPressed = true;
		} else if (this.currentSpeed < this.topSpeed && Input.GetKey("up")) {
			float force_to_apply = Mathf.Lerp(this.maxTorque * 4f, this.maxTorque, this.speed_factor);
			this.playerCar_RigidBody.AddForce(Vector3.forward * force_to_apply);
			this.accelerationPressed = true;
			this.moveBodyUp();
			this.playerCar_RigidBody.drag = 0.01f;
		} else if (Input.GetKey("down") && !(this.currentSpeed <= this.bottomSpeed)) {
			this.moveBodyDown();
			this.brakeApplied = true;
			this.accelerationPressed = false;
			float drag_factor = Mathf.Lerp(this.brakeFactor, this.brakeFactor / 2f, this.speed_factor);
			this.playerCar_RigidBody.drag = drag_factor;
			this.playerCar_RigidBody.AddForce(Vector3.forward * 0f);
		} else {
			this.playerCar_RigidBody.drag = 0.01f;
			this.resetBodyRotaion();
			this.accelerationPressed = false;
			// Coasting adds a small backward force of maxTorque / 5, but only above bottomSpeed +
			// 2.
			if (!(this.currentSpeed <= this.bottomSpeed + 2f)) {
				this.playerCar_RigidBody.AddForce(Vector3.back * this.maxTorque / 5f);
			}
		}
		if (Input.GetKey("down")) {
			this.brakeApplied = true;
		} else {
			this.brakeApplied = false;
		}
		// Same edge pinning as realControls. In the other branches the left and right keys only
		// choose the roll animation, because the sideways movement itself comes from sideStep.
		if (this.playerCar_Transform.position.x < this.leftBoundAxis && !(Input.GetAxis("Horizontal") > 0f)) {
			Quaternion quat_val = this.playerCar_RigidBody.transform.rotation;
			quat_val.eulerAngles = Vector3.zero;
			this.playerCar_RigidBody.transform.rotation = quat_val;
			this.carBody_Transform.eulerAngles = Vector3.zero;
			this.steeringangle = 0f;
			this.boundaryCollided = true;
			this.carZAnimation = this.IDLE_ANIM;
		} else if (this.playerCar_Transform.position.x > this.rightBoundAxis && !(Input.GetAxis("Horizontal") < 0f)) {
			Quaternion quat_val3 = this.playerCar_RigidBody.transform.rotation;
			quat_val3.eulerAngles = Vector3.zero;
			this.playerCar_RigidBody.transform.rotation = quat_val3;
			this.carBody_Transform.eulerAngles = Vector3.zero;
			this.steeringangle = 0f;
			this.boundaryCollided = true;
			this.carZAnimation = this.IDLE_ANIM;
		} else if (Input.GetKey("left")) {
			this.playerCar_Transform.Translate(new Vector3(this.sideStep, 0f, 0f));
			Quaternion car_quat3 = this.playerCar_RigidBody.transform.rotation;
			car_quat3.eulerAngles = new Vector3(0f, this.steeringangle, 0f);
			this.playerCar_RigidBody.transform.rotation = car_quat3;
			this.carZAnimation = this.TURNLEFT_ANIM;
			this.boundaryCollided = false;
		} else if (Input.GetKey("right")) {
			this.carZAnimation = this.TURNRIGHT_ANIM;
			this.playerCar_Transform.Translate(new Vector3(this.sideStep, 0f, 0f));
			Quaternion car_quat5 = this.playerCar_RigidBody.transform.rotation;
			car_quat5.eulerAngles = new Vector3(0f, this.steeringangle, 0f);
			this.playerCar_RigidBody.transform.rotation = car_quat5;
			this.boundaryCollided = false;
		} else {
			this.carZAnimation = this.STRAIGHT_ANIM;
			this.playerCar_Transform.Translate(new Vector3(this.sideStep, 0f, 0f));
			Quaternion car_quat7 = this.playerCar_RigidBody.transform.rotation;
			car_quat7.eulerAngles = new Vector3(0f, this.steeringangle, 0f);
			this.playerCar_RigidBody.transform.rotation = car_quat7;
			this.boundaryCollided = false;
		}
	}

	/// <summary>
	/// Shows the gear-shift pitch until gearShiftingTime passes, then the accelerate pitch.
	/// </summary>
	public virtual void moveBodyUp()
	{
		if (this.gearShiftingTime > Time.realtimeSinceStartup) {
			this.carXAnimation = this.GEARSHIFT_ANIM;
		} else {
			this.carXAnimation = this.ACCELERATING_ANIM;
		}
	}

	public virtual void moveBodyDown()
	{
		if (this.carXAnimation != this.BRAKE_ANIM) {
			this.carXAnimation = this.BRAKE_ANIM;
		}
	}

	public virtual void resetBodyRotaion()
	{
		if (this.carXAnimation != this.IDLE_ANIM) {
			this.carXAnimation = this.IDLE_ANIM;
		}
	}

	/// <summary>
	/// Each explosion adds its own AudioSource, which is removed after 3 seconds.
	/// </summary>
	public virtual void playExplosionSound()
	{
		if (PlayerPrefs.GetInt("GameSound", 1) == 1) {
			AudioSource audio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
			audio.clip = this.explosionsound;
			audio.volume = 0.9f;
			audio.loop = false;
			audio.Play();
			Destroy(audio, 3f);
		}
	}

	public virtual void playExplosionAnimation(Vector3 pos)
	{
		GameObject explosion = (GameObject)Instantiate(this.explosionanim, pos, Quaternion.identity);
		Destroy(explosion, 3f);
	}

	/// <summary>
	/// The gamePaused value set here is replaced from the player script in the next FixedUpdate.
	/// </summary>
	public virtual void destroyGameSound()
	{
		Destroy(this.engineSound);
		this.gamePaused = true;
	}

	/// <summary>
	/// Only a traffic hit while alive counts, and both cars are frozen. Above bottomSpeed in
	/// Endless or OneOnOne the hit is fatal. In Challenge or PoliceChase it costs time and hides
	/// the traffic car. Every other case fades and resets the car.
	/// </summary>
	public virtual void OnCollisionEnter(Collision theCollision)
	{
		if (!this.death && theCollision.gameObject.tag == "Traffic") {
			this.playerCar_RigidBody.isKinematic = true;
			theCollision.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			this.playExplosionSound();
			if (theCollision.contacts.Length > 0) {
				this.playExplosionAnimation(theCollision.contacts[0].point);
			}
			if (!(this.currentSpeed <= this.bottomSpeed)) {
				if (this.gameMode == "Endless" || this.gameMode == "OneOnOne") {
					if (!(theCollision.transform == this.playerCar_Transform) && theCollision.contacts.Length != 0) {
						this.death = true;
						this.playercar_Script.playerdeath = true;
						this.cam_Script.playerDeath = true;
						this.stopCar();
						StartCoroutine(this.showGameOverScreen());
						return;
					}
				}
			}
			if (!(this.currentSpeed <= this.bottomSpeed) && (this.gameMode == "Challenge" || this.gameMode == "PoliceChase")) {
				this.playercar_Script.decreaseTimeCount();
				StartCoroutine(this.hideTrafficCar(theCollision.gameObject));
				StartCoroutine(this.resetCarPosition());
			} else {
				StartCoroutine(this.resetCarPosition());
			}
		}
	}

	/// <summary>
	/// Waits so the explosion stays visible, then parks the traffic car at the origin and
	/// deactivates it.
	/// </summary>
	public virtual IEnumerator hideTrafficCar(GameObject trafficCar)
	{
		yield return new WaitForSeconds(1.5f);
		trafficCar.gameObject.transform.position = Vector3.zero;
		trafficCar.gameObject.SetActive(false);
	}

	/// <summary>
	/// Revives the player: clears the death flags on all three scripts, unfreezes the rigidbody,
	/// resets the combo, and restores controls, score board and music.
	/// </summary>
	public virtual void resetGame()
	{
		this.death = false;
		this.playercar_Script.playerdeath = false;
		this.cam_Script.playerDeath = false;
		GetComponent<Rigidbody>().isKinematic = false;
		this.resetOverTakeCombo();
		this.cam_Script.stopCamera = false;
		this.playercar_Script.showControls();
		this.playercar_Script.showScoreBoard();
		this.playercar_Script.checkAndCreateGameMusic();
		this.playercar_Script.checkAndCreateMenuMusic();
		this.playercar_Script.pauseButtonClicked();
	}

	/// <summary>
	/// The timeTrailDeath guard keeps overlapping calls, such as a collision and an off-road check
	/// in the same moment, from running two resets at once. The car is moved after a 0.25-second
	/// fade-out.
	/// </summary>
	public virtual IEnumerator resetCarPosition()
	{
		if (!this.timeTrailDeath) {
			this.timeTrailDeath = true;
			this.cam_Script.timeTrialDeath = true;
			this.fadeObject_script.fadeOutCanvas();
			yield return new WaitForSeconds(0.25f);
			this.playerCar_RigidBody.isKinematic = false;
			this.fadeObject_script.fadeInCanvas();
			this.setNewTimeTrialPosition();
			this.timeTrailDeath = false;
			this.cam_Script.timeTrialDeath = false;
			// In these modes mainScoreBoard_Script exists, so the combo can be reset.
			if (this.gameMode != "Challenge" && this.gameMode != "PoliceChase" && this.gameMode != "OneOnOne") {
				this.resetOverTakeCombo();
			}
		}
	}

	/// <summary>
	/// Respawns 40 units ahead of the camera at the starting height. It keeps the car's current x
	/// while that is strictly inside the road limits and otherwise uses the starting x of 52.98.
	/// </summary>
	public virtual void setNewTimeTrialPosition()
	{
		Vector3 new_pos = this.startingPosition;
		new_pos.z = this.camera_Obj.gameObject.transform.position.z + 40f;
		if (this.playerCar_Transform.position.x > this.leftBoundAxis && this.playerCar_Transform.position.x < this.rightBoundAxis) {
			new_pos.x = this.playerCar_Transform.position.x;
		}
		this.playerCar_Transform.position = new_pos;
		this.cam_Script.stopCamera = false;
		this.setInitialSpeed();
	}

	/// <summary>
	/// Resets the overtake combo on the score board with a value of 10.
	/// </summary>
	public virtual void resetOverTakeCombo()
	{
		this.mainScoreBoard_Script.resetOvertakeCombo(10);
	}

	public virtual void releaseCar()
	{
		this.playerCar_RigidBody.isKinematic = false;
	}

	/// <summary>
	/// Setting isKinematic freezes the car in place.
	/// </summary>
	public virtual void stopCar()
	{
		this.playerCar_RigidBody.AddForce(Vector3.forward * 0f);
		this.playerCar_RigidBody.isKinematic = true;
	}

	/// <summary>
	/// OneOnOne ends through setOneOnOneEnded right away. Other modes wait 1.25 seconds, then show
	/// their own screen. A first Endless death on mobile shows a video ad once instead of game
	/// over. Otherwise the score key looks like "Endless_2_Day_Highscore".
	/// </summary>
	public virtual IEnumerator showGameOverScreen()
	{
		if (this.gameMode == "OneOnOne") {
			this.playercar_Script.hideControls();
			this.setOneOnOneEnded(false);
			this.playercar_Script.createCameraAndShareGameObject();
		} else {
			yield return new WaitForSeconds(1.25f);
			this.playercar_Script.hideScoreBoard();
			this.playercar_Script.destroyGameMusic();
			this.destroyGameSound();
			if (this.gameMode == "PoliceChase") {
				this.playercar_Script.showPoliceChase_GO(this.policeCar_Killed);
			} else if (this.gameMode == "Challenge") {
				this.playercar_Script.showChallenge_GO(this.challengeCompleted);
			} else if (!this.extraLifeShown && this.gameMode == "Endless" && this.mobileDevice) {
				this.extraLifeShown = true;
				this.playercar_Script.hideControls();
				this.checkAndShowVideoAd();
			} else {
				this.playercar_Script.showGameOver_GO(this.gameMode + "_" + this.driveDirection + "_" + this.atmosphereName + "_Highscore");
			}
		}
	}

	/// <summary>
	/// Spawns the ad object for the current platform; other platforms spawn nothing.
	/// </summary>
	public virtual void checkAndShowVideoAd()
	{
		if (Application.platform == RuntimePlatform.Android) {
			UnityEngine.Object.Instantiate(this.unityAds_Android, Vector3.zero, Quaternion.identity);
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			UnityEngine.Object.Instantiate(this.unityAds_IOS, Vector3.zero, Quaternion.identity);
		}
	}

	public virtual IEnumerator showOneOnOneScreen(bool leading)
	{
		yield return new WaitForSeconds(1.5f);
		this.destroyGameSound();
		// The result screen receives a 1-based car number.
		int carnum = this.getCarIndex(this.selectedCar) + 1;
		this.playercar_Script.showOneOnOne_GO(leading, carnum);
	}

	/// <summary>
	/// Maps the car name to its index; any name not listed, like "Van", gives 0.
	/// </summary>
	public virtual int getCarIndex(string carName)
	{
		return (carName == "Van") ? 0 : ((carName == "Trolly") ? 1 : ((carName == "Vintage_BaseCar") ? 2 : ((carName == "SmallCar") ? 3 : ((carName == "IceCream") ? 4 : ((carName == "Container") ? 5 : ((carName == "School_Van") ? 6 : ((carName == "Truck_Goods") ? 7 : ((carName == "Milk_Van") ? 8 : ((carName == "Truck") ? 9 : ((carName == "Crane") ? 10 : ((carName == "Limo") ? 11 : ((carName == "Jeep") ? 12 : ((carName == "Sedan") ? 13 : ((carName == "Swat") ? 14 : ((carName == "Vintage_Car") ? 15 : 0)))))))))))))));
	}

	public virtual void OnDestroy()
	{
		// Clears the static reference so it does not keep pointing at this destroyed controller.
		carControl_Instance = null;
		UnityEngine.Object.Destroy(GetComponent("CarControl_MyScript"));
	}

	public virtual void Main()
	{
	}
}

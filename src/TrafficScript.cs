/*
 * Runs one traffic car. FixedUpdate pushes its Rigidbody along carforwarddirection_vector or
 * brakes it. Update measures speed, uses the player's z distance to decide between braking,
 * spawning more traffic and hiding, and slides the car toward targetAxis with blinking indicators.
 * updateNewValues readies the car: it restores the flags, sets a starting velocity, and for
 * MOVABLE 1 picks a neighbouring track and enables the side colliders. Every frame the car's x, y
 * and rotation are pinned, so physics mostly moves it along z. All motion stops once the shared
 * instance reports death.
 */
using UnityEngine;

[System.Serializable]
public class TrafficScript : MonoBehaviour {
    
    public TrafficCar_Brake traffic_brake;
    
    /// <summary>
    /// Only 1 picks a target track and enables the side check colliders. Any other value leaves the
    /// car without them.
    /// </summary>
    public int MOVABLE;
    
    public GameObject collisiondetector_obj;
    
    /// <summary>
    /// These are the four track x positions. setTurnDirection compares currentTrack_Axis against
    /// them with exact float equality, so a car only gets a target if it was placed at one of these
    /// exact values.
    /// </summary>
    private float track1_x;
    
    private float track2_x;
    
    private float track3_x;
    
    private float track4_x;
    
    // Public Variables
    public GameObject leftCollider;
    
    public GameObject rightCollider;
    
    private float highestSpeed;
    
    private float accel_factor;
    
    /// <summary>
    /// Read from the DriveDirections pref (default 2). Start divides maxTorque by it to get the
    /// driving force.
    /// </summary>
    public int driveDirection;
    
    private float maxTorque;
    
    /// <summary>
    /// Written back to the transform every physics step, so collisions cannot leave the car turned.
    /// </summary>
    public Quaternion rotation_traffic;
    
    public float topSpeed;
    
    public float currentSpeed;
    
    /// <summary>
    /// Set the first time the player comes within 60 of this car, so createNewTraffic runs only
    /// once per life. It also decides whether a car far ahead is hidden or only braked.
    /// </summary>
    public bool createNewTrafficFront;
    
    public Vector3 carforwarddirection_vector;
    
    public Vector3 carreversedirection_vector;
    
    public int switchPos;
    
    private float previousZPosition;
    
    /// <summary>
    /// Holds the time of the last blink check, and blinkIndicator uses it to space toggles 0.25 s
    /// apart.
    /// </summary>
    public float currentTime;
    
    public bool showIndicator;
    
    public bool turning;
    
    public GameObject left_indicator;
    
    public GameObject right_indicator;
    
    public Material[] leftindicator_materials;
    
    public Material[] rightindicator_materials;
    
    /// <summary>
    /// The blink phase, which is true while the lit material is on.
    /// </summary>
    public bool indicator;
    
    /// <summary>
    /// This class never changes it. setTurnDirection maps it to a target, and blinkIndicator
    /// compares it with targetAxis to choose the left or right lamp.
    /// </summary>
    public float currentTrack_Axis;
    
    public float targetAxis;
    
    /// <summary>
    /// The x that turnCar holds the car at when no lane change is running. It is updated as the car
    /// moves sideways.
    /// </summary>
    public float temp_xposition;

    /// <summary>
    /// Copied from the left or right check collider. It must be true for turnCar to move the car
    /// sideways.
    /// </summary>
    public bool sideClear;
    
    public Material indicator_off;
    
    public Material indicator_on;
    
    public GameObject trafficCar_Body;
    
    public LeftTrafficCheck leftCheck;
    
    public RightTrafficCheck rightCheck;
    
    private float force;
    
    public Transform trafficTransform;
    
    /// <summary>
    /// The ratio currentSpeed / topSpeed, recomputed in Update. It drives how much forward force
    /// FixedUpdate applies.
    /// </summary>
    private float speed_factor;
    
    /// <summary>
    /// The per-model height from getTrafficCarYPosition, reapplied every physics step.
    /// </summary>
    private float y_pos;
    
    private bool showingCarBody;
    
    public Rigidbody traffic_RigidBody;
    
    private bool brake;
    
    private bool accelerate;
    
    private string atmosphere;
    
    public TrafficScript() {
        this.track1_x = 47.05f;
        this.track2_x = 51.07f;
        this.track3_x = 55.06f;
        this.track4_x = 58.99f;
        this.highestSpeed = 60;
        this.maxTorque = 2000;
        this.previousZPosition = -1000;
        this.accelerate = true;
    }
    
    public virtual void Awake() {
        // Read in Awake so checkAndHideIndicators sees the setting before the car's first frame.
        this.atmosphere = PlayerPrefs.GetString("Atmosphere", "Day");
    }
    
    public virtual void Start() {
        this.y_pos = this.getTrafficCarYPosition();
        this.driveDirection = PlayerPrefs.GetInt("DriveDirections", 2);
        this.traffic_brake = ((TrafficCar_Brake)(this.collisiondetector_obj.GetComponent("TrafficCar_Brake")));
        // Putting the centre of mass far below the body keeps the Rigidbody from tipping over on
        // contact.
        this.traffic_RigidBody.centerOfMass = new Vector3(0f, -9.81f, 0f);
        // Renderer.materials returns a copy. The indicator setters therefore change slot 0 of
        // these cached arrays and assign the whole array back.
        this.leftindicator_materials = this.left_indicator.GetComponent<Renderer>().materials;
        this.rightindicator_materials = this.right_indicator.GetComponent<Renderer>().materials;
        this.setLeftIndicatorOFF();
        this.setRightIndicatorOFF();
        // With the defaults this is 2000 / 2 = 1000. A DriveDirections value of 3 gives 666.67,
        // rounded to 667.
        this.force = (float)System.Math.Round(this.maxTorque / this.driveDirection);
    }
    
    /// <summary>
    /// Prepares the car for a run. It hides both lamps, restores accelerate, and makes the body
    /// non-kinematic so forces and velocities take effect.
    /// </summary>
    public virtual void updateNewValues() {
        this.hideLeftIndicators();
        this.hideRightIndicators();
        this.brake = false;
        this.accelerate = true;
        if (this.traffic_RigidBody.isKinematic) {
            this.traffic_RigidBody.isKinematic = false;
        }
        // Pins the car to its starting track until a lane change moves it.
        this.temp_xposition = this.currentTrack_Axis;
        // Vector3 == compares approximately. A direction that is neither forward nor back leaves
        // the velocity unchanged.
        if ((this.carforwarddirection_vector == Vector3.forward)) {
            // Forward cars start at half their topSpeed along +z, so topSpeed 40 gives 20.
            this.traffic_RigidBody.velocity = new Vector3(0f, 0f, (this.topSpeed * 0.5f));
        }
        else {
            if ((this.carforwarddirection_vector == Vector3.back)) {
                // Oncoming cars have topSpeed halved, then start at half of that along -z;
                // topSpeed 40 becomes 20, and the velocity -10. The halved value stays in
                // topSpeed, so speed_factor is measured against it afterwards.
                this.topSpeed = (this.topSpeed / 2);
                this.traffic_RigidBody.velocity = new Vector3(0f, 0f, -(this.topSpeed * 0.5f));
            }
        }
        if ((this.MOVABLE == 1)) {
            this.setTurnDirection();
            this.activateColliders();
        }
        else {
            this.deactivateColliders();
        }
    }
    
    public virtual void activateColliders() {
        this.leftCollider.SetActive(true);
        this.rightCollider.SetActive(true);
        // Caches the check scripts, which checkSideClearOrNot reads. That method calls this again
        // whenever either reference is null.
        this.leftCheck = ((LeftTrafficCheck)(this.leftCollider.GetComponent("LeftTrafficCheck")));
        this.rightCheck = ((RightTrafficCheck)(this.rightCollider.GetComponent("RightTrafficCheck")));
    }
    
    public virtual void deactivateColliders() {
        this.leftCollider.SetActive(false);
        this.rightCollider.SetActive(false);
    }
    
    public virtual void setLeftIndicatorOFF() {
        this.leftindicator_materials[0] = this.indicator_off;
        this.left_indicator.GetComponent<Renderer>().materials = this.leftindicator_materials;
    }
    
    public virtual void setRightIndicatorOFF() {
        this.rightindicator_materials[0] = this.indicator_off;
        this.right_indicator.GetComponent<Renderer>().materials = this.rightindicator_materials;
    }
    
    public virtual void setLeftIndicatorON() {
        // Switching a lamp on also activates its object, while the OFF setters leave it active.
        // Deactivation is left to the hide methods.
        this.left_indicator.SetActive(true);
        this.leftindicator_materials[0] = this.indicator_on;
        this.left_indicator.GetComponent<Renderer>().materials = this.leftindicator_materials;
    }
    
    public virtual void setRightIndicatorON() {
        this.right_indicator.SetActive(true);
        this.rightindicator_materials[0] = this.indicator_on;
        this.right_indicator.GetComponent<Renderer>().materials = this.rightindicator_materials;
    }
    
    public virtual void Update() {
        // After death the car is frozen every frame, and no steering or distance checks run.
        if ((CarControl_MyScript.carControl_Instance.death == true)) {
            this.stopCars();
        }
        else {
            this.turnCar();
            this.carControlsCheck();
        }
    }
    
    public virtual void showCarBody() {
        this.trafficCar_Body.gameObject.SetActive(true);
        this.showingCarBody = true;
    }
    
    public virtual void hideCarBody() {
        this.trafficCar_Body.gameObject.SetActive(false);
        this.showingCarBody = false;
    }
    
    public virtual void FixedUpdate() {
        if ((CarControl_MyScript.carControl_Instance.death == false)) {
            this.carControls();
        }
    }
    
    public virtual void setTurnDirection() {
        // The outer tracks can only move inward, while tracks 2 and 3 pick a neighbour at random.
        // If currentTrack_Axis matches none of the four, targetAxis keeps its previous value.
        if ((this.currentTrack_Axis == this.track1_x)) {
            this.targetAxis = this.track2_x;
        }
        else {
            if ((this.currentTrack_Axis == this.track2_x)) {
                this.targetAxis = this.getRandomTrackForSecond();
            }
            else {
                if ((this.currentTrack_Axis == this.track3_x)) {
                    this.targetAxis = this.getRandomTrackForThird();
                }
                else {
                    if ((this.currentTrack_Axis == this.track4_x)) {
                        this.targetAxis = this.track3_x;
                    }
                }
            }
        }
    }
    
    public virtual float getRandomTrackForSecond() {
        // Random.Range with ints excludes the upper bound, so n is 0 or 1 with equal odds.
        int n = Random.Range(0, 2);
        if ((n == 0)) {
            return this.track1_x;
        }
        else {
            return this.track3_x;
        }
    }
    
    public virtual float getRandomTrackForThird() {
        int n = Random.Range(0, 2);
        if ((n == 0)) {
            return this.track2_x;
        }
        else {
            return this.track4_x;
        }
    }
    
    public virtual void turnCar() {
        // showIndicator is set by checkSideClearOrNot. While it holds, the lamps blink and the car
        // only moves sideways if the side check reports clear.
        if ((this.showIndicator == true)) {
            this.blinkIndicator();
            this.checkSideClearOrNot();
            if ((this.sideClear == true)) {
                // Moves at most currentSpeed/25 units per second toward targetAxis. At speed 50
                // that is 2 units/s, so the roughly 4-unit gap between tracks takes about 2 s.
                this.trafficTransform.position = Vector3.MoveTowards(this.trafficTransform.position, new Vector3(this.targetAxis, this.trafficTransform.position.y, this.trafficTransform.position.z), ((this.currentSpeed / 25) * Time.deltaTime));
                // temp_xposition follows the car so the else branch will hold the new lane once
                // the turn ends.
                this.temp_xposition = this.trafficTransform.position.x;
                // MoveTowards lands exactly on the target once it is within one step, so exact
                // equality reliably ends the turn.
                if ((this.trafficTransform.position.x == this.targetAxis)) {
                    this.showIndicator = false;
                    this.setLeftIndicatorOFF();
                    this.setRightIndicatorOFF();
                    this.checkAndHideIndicators();
                }
            }
        }
        else {
            // Outside a turn, x is forced back to temp_xposition every frame, cancelling sideways
            // drift from collisions.
            var tempVectorPos = this.trafficTransform.position;
            tempVectorPos.x = this.temp_xposition;
            this.trafficTransform.position = tempVectorPos;
        }
    }
    
    public virtual void blinkIndicator() {
        // Toggles at most every 0.25 s. A target at lower x than currentTrack_Axis blinks the left
        // lamp, and a higher one blinks the right. Equal values toggle nothing.
        if ((Time.timeSinceLevelLoad > (this.currentTime + 0.25f))) {
            if (((this.currentTrack_Axis > this.targetAxis) 
                        && (this.indicator == true))) {
                this.indicator = false;
                this.setLeftIndicatorOFF();
                this.hideLeftIndicators();
            }
            else {
                if (((this.currentTrack_Axis > this.targetAxis) 
                            && (this.indicator == false))) {
                    this.indicator = true;
                    this.setLeftIndicatorON();
                    this.showLeftIndicators();
                }
                else {
                    if (((this.currentTrack_Axis < this.targetAxis) 
                                && (this.indicator == true))) {
                        this.indicator = false;
                        this.setRightIndicatorOFF();
                        this.hideRightIndicators();
                    }
                    else {
                        if (((this.currentTrack_Axis < this.targetAxis) 
                                    && (this.indicator == false))) {
                            this.indicator = true;
                            this.setRightIndicatorON();
                            this.showRightIndicators();
                        }
                    }
                }
            }
            // The timer is reset whenever the interval passes, even if no lamp was toggled.
            this.currentTime = Time.timeSinceLevelLoad;
        }
    }
    
    public virtual void carControls() {
        // Braking with a detected collision slows the car to follow the other car. Braking without
        // one stops it dead. Otherwise, if accelerate is set, force is applied.
        if (((this.brake == true) 
                    && (this.traffic_brake.collisiondetected == true))) {
            this.applyBrake();
        }
        else {
            if (((this.brake == true) 
                        && (this.traffic_brake != null))) {
                this.applySuddenBrake();
            }
            else {
                if ((this.accelerate == true)) {
                    // Force shrinks linearly with speed. A force of 1000 at speed_factor 0.25
                    // gives 750, and nothing at or above topSpeed because Lerp clamps t to 1.
                    this.accel_factor = Mathf.Lerp(this.force, 0f, this.speed_factor);
                    this.traffic_RigidBody.AddForce((this.carforwarddirection_vector * this.accel_factor));
                }
            }
        }
        // Height and rotation are reset every physics step so collisions cannot lift or turn the
        // car.
        var tempVectorPos = this.transform.position;
        tempVectorPos.y = this.y_pos;
        this.transform.position = tempVectorPos;
        this.trafficTransform.rotation = this.rotation_traffic;
    }
    
    public virtual void carControlsCheck() {
        // Scales the velocity magnitude by 1.6, so a magnitude of 25 gives 40. The result is read
        // as currentSpeed by turnCar and the branches below.
        this.currentSpeed = (((this.traffic_RigidBody.velocity.magnitude * 1.6f)));
        this.speed_factor = (this.currentSpeed / this.topSpeed);
        // Branches are checked in order, and the first match wins. A car more than 600 ahead of
        // the player is braked, and is also hidden if it has already spawned its successor.
        if (((CarControl_MyScript.carControl_Instance.playerCar_Transform.position.z + 600) < this.trafficTransform.position.z) 
                    && (this.createNewTrafficFront == false)) {
            this.brake = true;
            this.accelerate = false;
        }
        else {
            if (((CarControl_MyScript.carControl_Instance.playerCar_Transform.position.z + 600) < this.trafficTransform.position.z) 
                        && (this.createNewTrafficFront == true)) {
                this.brake = true;
                this.accelerate = false;
                this.hideTrafficCar();
            }
            else {
                // The first time the car is less than 60 ahead of the player, or behind the
                // player, it keeps driving. It checks its side if movable and asks the spawner for
                // new traffic on its own track.
                if (((CarControl_MyScript.carControl_Instance.playerCar_Transform.position.z + 60) > this.trafficTransform.position.z) 
                            && (this.createNewTrafficFront == false)) {
                    this.brake = false;
                    this.accelerate = true;
                    if ((this.MOVABLE == 1)) {
                        this.checkSideClearOrNot();
                    }
                    this.createNewTraffic();
                    this.createNewTrafficFront = true;
                }
                else {
                    if (((CarControl_MyScript.carControl_Instance.playerCar_Transform.position.z + 5) > this.trafficTransform.position.z) 
                                && (this.currentSpeed < 0)) {
                        this.brake = true;
                        this.accelerate = false;
                        this.hideTrafficCar();
                    }
                    else {
                        // The car is hidden once the player is more than 15 past it, or once it
                        // has fallen below y -5.
                        if (((CarControl_MyScript.carControl_Instance.playerCar_Transform.position.z > (this.trafficTransform.position.z + 15)) 
                                    || (this.trafficTransform.position.y < -5))) {
                            this.brake = true;
                            this.accelerate = false;
                            this.hideTrafficCar();
                        }
                        else {
                            // In the remaining cases the collision detector alone chooses between
                            // braking and accelerating.
                            if ((this.traffic_brake.collisiondetected == true)) {
                                this.brake = true;
                                this.accelerate = false;
                            }
                            else {
                                this.brake = false;
                                this.accelerate = true;
                            }
                        }
                    }
                }
            }
        }
    }
    
    public virtual void resetIndicator() {
        this.setLeftIndicatorOFF();
        this.setRightIndicatorOFF();
    }
    
    public virtual void checkAndHideIndicators() {
        // At Night and in Snow the lamp objects stay active and show the off material. In any
        // other atmosphere they are deactivated.
        if (((this.atmosphere != "Night") 
                    && (this.atmosphere != "Snow"))) {
            this.hideLeftIndicators();
            this.hideRightIndicators();
        }
    }
    
    public virtual void hideLeftIndicators() {
        this.left_indicator.gameObject.SetActive(false);
    }
    
    public virtual void hideRightIndicators() {
        this.right_indicator.gameObject.SetActive(false);
    }
    
    public virtual void showLeftIndicators() {
        this.left_indicator.gameObject.SetActive(true);
    }
    
    public virtual void showRightIndicators() {
        this.right_indicator.gameObject.SetActive(true);
    }
    
    /// <summary>
    /// Retires the car by clearing its indicators, disabling the side colliders, moving it to the
    /// origin and deactivating the object. updateNewValues re-enables the colliders and restores
    /// the flags.
    /// </summary>
    public virtual void hideTrafficCar() {
        this.showIndicator = false;
        this.resetIndicator();
        this.checkAndHideIndicators();
        this.deactivateColliders();
        this.transform.position = Vector3.zero;
        this.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Creates the check references on demand. If targetAxis equals the current x, sideClear keeps
    /// its previous value. Setting showIndicator is what starts the lane change in turnCar.
    /// </summary>
    public virtual void checkSideClearOrNot() {
        if (((this.leftCheck == null) 
                    || (this.rightCheck == null))) {
            this.activateColliders();
        }
        if ((this.targetAxis > this.trafficTransform.position.x)) {
            this.sideClear = this.rightCheck.trafficClear;
        }
        else {
            if ((this.targetAxis < this.trafficTransform.position.x)) {
                this.sideClear = this.leftCheck.trafficClear;
            }
        }
        this.showIndicator = true;
    }
    
    public virtual void applySuddenBrake() {
        // The zero force adds nothing, and the stop comes from zeroing velocity, which is only
        // done for non-kinematic bodies.
        this.traffic_RigidBody.AddForce((this.carforwarddirection_vector * 0f));
        if ((this.traffic_RigidBody.isKinematic == false)) {
            this.traffic_RigidBody.velocity = Vector3.zero;
        }
    }
    
    public virtual void applyBrake() {
        this.traffic_RigidBody.AddForce((this.carforwarddirection_vector * 0f));
        if ((this.traffic_RigidBody.isKinematic == false)) {
            // Matches 90% of the other car's velocity vector, so (0, 0, 20) becomes (0, 0, 18).
            this.traffic_RigidBody.velocity = (0.9f * this.traffic_brake.oppositeCarSpeed);
        }
    }
    
    public virtual void createNewTraffic() {
        // The spawner is found by tag on each call and receives this car's track x.
        GameObject createTrafficGO = GameObject.FindGameObjectWithTag("CreateTraffic");
        CreateNewTrafficObject createTrafficScript = ((CreateNewTrafficObject)(createTrafficGO.GetComponent("CreateNewTrafficObject")));
        createTrafficScript.createNewTraffic(this.currentTrack_Axis);
    }

    // Destroy traffic car game object
    public virtual void destroyGameObject() {
        Object.Destroy(this.gameObject);
    }

    public virtual void stopCars() {
        // Runs every frame while dead. Turning gravity off keeps the frozen car from sinking or
        // falling.
        if ((this.traffic_RigidBody.isKinematic == false)) {
            this.traffic_RigidBody.velocity = Vector3.zero;
        }
        this.traffic_RigidBody.useGravity = false;
    }
    
    /// <summary>
    /// Picks a per-model ground height by exact object name. Any name not listed, including one
    /// with an added suffix, falls through to -1.4.
    /// </summary>
    public virtual float getTrafficCarYPosition() {
        float y_Pos;
        if ((this.gameObject.name == "Bus")) {
            y_Pos = -1.4f;
        }
        else {
            if ((this.gameObject.name == "ChevroletExpress")) {
                y_Pos = -1.342f;
            }
            else {
                if ((this.gameObject.name == "HatchBack1")) {
                    y_Pos = -1.392f;
                }
                else {
                    if ((this.gameObject.name == "HatchBack2")) {
                        y_Pos = -1.392f;
                    }
                    else {
                        if ((this.gameObject.name == "HatchBack3")) {
                            y_Pos = -1.392f;
                        }
                        else {
                            if ((this.gameObject.name == "HatchBack4")) {
                                y_Pos = -1.392f;
                            }
                            else {
                                if ((this.gameObject.name == "Hummer")) {
                                    y_Pos = -1.366f;
                                }
                                else {
                                    if ((this.gameObject.name == "IceCream_Truck")) {
                                        y_Pos = -1.391f;
                                    }
                                    else {
                                        if ((this.gameObject.name == "Jeep")) {
                                            y_Pos = -1.35f;
                                        }
                                        else {
                                            if ((this.gameObject.name == "Lexus")) {
                                                y_Pos = -1.37f;
                                            }
                                            else {
                                                if ((this.gameObject.name == "Van1")) {
                                                    y_Pos = -1.36f;
                                                }
                                                else {
                                                    if ((this.gameObject.name == "Van2")) {
                                                        y_Pos = -1.366f;
                                                    }
                                                    else {
                                                        if ((this.gameObject.name == "Van3")) {
                                                            y_Pos = -1.384f;
                                                        }
                                                        else {
                                                            if ((this.gameObject.name == "Parking_lada_niva")) {
                                                                y_Pos = -1.366f;
                                                            }
                                                            else {
                                                                if ((this.gameObject.name == "Car1")) {
                                                                    // car is little up..
                                                                    y_Pos = -1.371f;
                                                                }
                                                                else {
                                                                    if ((this.gameObject.name == "Car2")) {
                                                                        y_Pos = -1.38f;
                                                                    }
                                                                    else {
                                                                        if ((this.gameObject.name == "Car3")) {
                                                                            // car is little up..
                                                                            y_Pos = -1.38f;
                                                                        }
                                                                        else {
                                                                            if ((this.gameObject.name == "Car4")) {
                                                                                y_Pos = -1.4f;
                                                                            }
                                                                            else {
                                                                                if ((this.gameObject.name == "Car5")) {
                                                                                    y_Pos = -1.4f;
                                                                                }
                                                                                else {
                                                                                    if ((this.gameObject.name == "Van4")) {
                                                                                        y_Pos = -1.4f;
                                                                                    }
                                                                                    else {
                                                                                        if ((this.gameObject.name == "Van5")) {
                                                                                            y_Pos = -1.4f;
                                                                                        }
                                                                                        else {
                                                                                            if ((this.gameObject.name == "Van_Truck")) {
                                                                                                y_Pos = -1.4f;
                                                                                            }
                                                                                            else {
                                                                                                if ((this.gameObject.name == "Sedan1")) {
                                                                                                    y_Pos = -1.4f;
                                                                                                }
                                                                                                else {
                                                                                                    if ((this.gameObject.name == "Sedan2")) {
                                                                                                        y_Pos = -1.4f;
                                                                                                    }
                                                                                                    else {
                                                                                                        if ((this.gameObject.name == "Sedan3")) {
                                                                                                            y_Pos = -1.4f;
                                                                                                        }
                                                                                                        else {
                                                                                                            if ((this.gameObject.name == "Sedan4")) {
                                                                                                                y_Pos = -1.4f;
                                                                                                            }
                                                                                                            else {
                                                                                                                if ((this.gameObject.name == "SmallCar1")) {
                                                                                                                    y_Pos = -1.4f;
                                                                                                                }
                                                                                                                else {
                                                                                                                    if ((this.gameObject.name == "SmallCar2")) {
                                                                                                                        y_Pos = -1.4f;
                                                                                                                    }
                                                                                                                    else {
                                                                                                                        if ((this.gameObject.name == "SmallCar3")) {
                                                                                                                            y_Pos = -1.4f;
                                                                                                                        }
                                                                                                                        else {
                                                                                                                            if ((this.gameObject.name == "SmallCar4")) {
                                                                                                                                y_Pos = -1.4f;
                                                                                                                            }
                                                                                                                            else {
                                                                                                                                if ((this.gameObject.name == "Truck_1")) {
                                                                                                                                    y_Pos = -0.412f;
                                                                                                                                }
                                                                                                                                else {
                                                                                                                                    if ((this.gameObject.name == "Truck_2")) {
                                                                                                                                        y_Pos = -1.4f;
                                                                                                                                    }
                                                                                                                                    else {
                                                                                                                                        if ((this.gameObject.name == "Volvo")) {
                                                                                                                                            y_Pos = -1.4f;
                                                                                                                                        }
                                                                                                                                        else {
                                                                                                                                            y_Pos = -1.4f;
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        return y_Pos;
    }
    
    public virtual void Main() {
    }
}

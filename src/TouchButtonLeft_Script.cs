/*
 * Runs the brake button for touch play. Update reads the car's speed from the shared
 * CarControl_MyScript instance. When a stationary touch is on this GUITexture and the car is above
 * bottomSpeed, Update sets brakeApplied and picks a drag value. FixedUpdate then copies that drag
 * onto the car's Rigidbody. In every other case brakeApplied is cleared and drag goes back to
 * 0.01. Start caches the car tagged "Car" and reads brakeFactor from the shared instance, so both
 * must exist before it runs.
 */
using UnityEngine;

[System.Serializable]
public class TouchButtonLeft_Script : MonoBehaviour {
    
    public GameObject car;
    
    private float carSpeed;
    
    private float bottomSpeed;
    
    private float brakeFactor;
    
    private float minBrake;
    
    private float maxBrake;
    
    public GameObject arrows_GO;
    
    private float brak_factor;
    
    private Rigidbody car_RigidBody; // To store car's rigidbody
    
    /// <summary>
    /// This drag value is shared between the Update and FixedUpdate loops. Update decides it and
    /// FixedUpdate applies it.
    /// </summary>
    private float addDragValue;
    
    public TouchButtonLeft_Script() {
        this.bottomSpeed = 25;
    }
    
    public virtual void Start() {
        this.car = GameObject.FindGameObjectWithTag("Car");
        this.car_RigidBody = this.car.gameObject.GetComponent<Rigidbody>();
        this.brakeFactor = CarControl_MyScript.carControl_Instance.brakeFactor;
        this.minBrake = this.brakeFactor / 25;
        this.maxBrake = this.brakeFactor / 3;
        // The button's side is one seventh of the screen height, so a 700-pixel-tall screen gives
        // 100.
        float width = Screen.height / 7f;
        Rect pixelInset = default(Rect);
        // On a 1000x700 screen, TILT gives an inset at x -450, y -325, and BUTTONS gives x 200
        // with the same y. If ControlType holds neither value, the zero-size default Rect is
        // assigned.
        if ((PlayerPrefs.GetString("ControlType", "TILT") == "TILT")) {
            pixelInset = new Rect((-Screen.width / 2) + (width / 2), (-Screen.height / 2) + (width / 4), width, width);
        }
        else {
            if ((PlayerPrefs.GetString("ControlType", "TILT") == "BUTTONS")) {
                pixelInset = new Rect((Screen.width / 2) - (3 * width), (-Screen.height / 2) + (width / 4), width, width);
                this.arrows_GO.gameObject.SetActive(true);
            }
        }
        this.GetComponent<GUITexture>().pixelInset = pixelInset;
    }
    
    public virtual void FixedUpdate() {
        this.addReverseForce();
    }
    
    public virtual void addReverseForce() {
        // This assigns drag rather than adding to it, so each physics step uses only the latest
        // value chosen by Update.
        this.car_RigidBody.drag = this.addDragValue;
    }
    
    public virtual void Update() {
        if ((CarControl_MyScript.carControl_Instance.death == false)) {
            this.checkCondition();
        }
    }
    
    public virtual void checkCondition() {
        this.carSpeed = CarControl_MyScript.carControl_Instance.currentSpeed;
        // At or below bottomSpeed the brake is released whatever the touches are.
        if ((this.carSpeed > this.bottomSpeed)) {
            this.checkBrakeApplied();
        }
        else {
            this.noBrakesApplied();
        }
    }
    
    public virtual void noBrakesApplied() {
        CarControl_MyScript.carControl_Instance.brakeApplied = false;
        this.addDragValue = 0.01f;
    }
    
    // Function to check car speed and brake presses
    public virtual void checkSpeedAndApplyBrake() {
        this.carSpeed = CarControl_MyScript.carControl_Instance.currentSpeed;
        if (((this.carSpeed > this.bottomSpeed) 
                    && (CarControl_MyScript.carControl_Instance.gamePaused == false))) {
            CarControl_MyScript.carControl_Instance.brakeApplied = true;
            // Drag runs from brakeFactor at speed_factor 0 down to half of it at 1. For example,
            // brakeFactor 10 with speed_factor 0.5 gives 7.5.
            this.addDragValue = Mathf.Lerp(this.brakeFactor, (this.brakeFactor / 2), CarControl_MyScript.carControl_Instance.speed_factor);
        }
        else {
            CarControl_MyScript.carControl_Instance.brakeApplied = false;
            this.addDragValue = 0.01f;
        }
    }
    
    // Function to check brake touch
    public virtual void checkBrakeApplied() {
        // Every touch on screen is looped over, and only those hitting this texture count. A touch
        // in the Began or Moved phase leaves the previous drag and flag as they were.
        if ((Input.touches.Length > 0)) {
            for (int i = 0; (i < Input.touchCount); i = (i + 1)) {
                if (this.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)) {
                    if ((Input.GetTouch(i).phase == TouchPhase.Stationary)) {
                        this.checkSpeedAndApplyBrake();
                    }
                    if ((Input.GetTouch(i).phase == TouchPhase.Ended)) {
                        CarControl_MyScript.carControl_Instance.brakeApplied = false;
                        this.addDragValue = 0.01f;
                    }
                }
            }
        }
        else {
            // With no finger down, the brake is released.
            CarControl_MyScript.carControl_Instance.brakeApplied = false;
            this.addDragValue = 0.01f;
        }
    }
    
    public virtual void Main() {
    }
}

/*
 * Runs the accelerator for touch play. Update computes a force vector, and FixedUpdate adds it to
 * the car's Rigidbody each physics step while the car is alive. checkTouches picks the force from
 * the car's speed, the brakeApplied flag written by the brake button, and whether any finger is on
 * screen. It also writes accelerationPressed and calls the shared instance's body-tilt methods.
 * Start copies topSpeed, bottomSpeed and maxTorque from CarControl_MyScript.carControl_Instance,
 * so that instance must exist first.
 */
using UnityEngine;

[System.Serializable]
public class TouchButtonRight_Script : MonoBehaviour {
    
    // Public Variables
    public GameObject car;
    
    public float inputForwardAxis; // To store vertical axis
    
    private float accel_factor;
    
    private float carSpeed;
    
    private float topSpeed;
    
    private float bottomSpeed;

    private float brakefactor;
    
    public float maxTorque;
    
    private Rigidbody car_RigidBody;
    
    /// <summary>
    /// The force is kept between frames. FixedUpdate keeps applying it until checkTouches or one of
    /// its helpers replaces it.
    /// </summary>
    private Vector3 addForce;
    
    public TouchButtonRight_Script() {
        // Start overwrites this with the shared instance's bottomSpeed.
        this.bottomSpeed = 25;
        this.addForce = new Vector3(0f, 0f, 0f);
    }
    
    public virtual void Start() {
        this.car = GameObject.FindGameObjectWithTag("Car");
        this.car_RigidBody = this.car.gameObject.GetComponent<Rigidbody>();
        this.brakefactor = CarControl_MyScript.carControl_Instance.brakeFactor;
        float width = Screen.height / 7f;
        // On a 1000x700 screen, width is 100, so the inset lands at x 350 and y -325.
        Rect pixelInset = new Rect((Screen.width / 2) - ((3 * width) / 2), (-Screen.height / 2) + (width / 4), width, width);
        this.GetComponent<GUITexture>().pixelInset = pixelInset;
        this.topSpeed = CarControl_MyScript.carControl_Instance.topSpeed;
        this.bottomSpeed = CarControl_MyScript.carControl_Instance.bottomSpeed;
        this.maxTorque = CarControl_MyScript.carControl_Instance.maxTorque;
    }
    
    public virtual void FixedUpdate() {
        if ((CarControl_MyScript.carControl_Instance.death == false)) {
            this.applyForce();
        }
    }
    
    public virtual void Update() {
        this.checkTouches();
    }
    
    public virtual void applyForce() {
        this.car_RigidBody.AddForce(this.addForce);
    }
    
    public virtual void checkTouches() {
        this.carSpeed = CarControl_MyScript.carControl_Instance.currentSpeed;
        // Below bottomSpeed a fixed push of ten times maxTorque is applied with no touch needed,
        // so maxTorque 50 gives 500.
        if ((this.carSpeed < this.bottomSpeed)) {
            this.addForce = ((Vector3.forward * this.maxTorque) * 10);
            CarControl_MyScript.carControl_Instance.accelerationPressed = false;
            CarControl_MyScript.carControl_Instance.resetBodyRotaion();
        }
        else {
            // The brake button's flag takes precedence over any touch on this button.
            if ((CarControl_MyScript.carControl_Instance.brakeApplied == true)) {
                this.addForce = (Vector3.forward * 0f);
                CarControl_MyScript.carControl_Instance.accelerationPressed = false;
                CarControl_MyScript.carControl_Instance.moveBodyDown();
            }
            else {
                // Lower speeds already took the first branch, so this case only holds when the
                // speed equals bottomSpeed exactly.
                if (((Input.touches.Length <= 0) 
                            && (carSpeed <= this.bottomSpeed))) {
                    this.addForce = (Vector3.forward * 0f);
                    CarControl_MyScript.carControl_Instance.accelerationPressed = false;
                    CarControl_MyScript.carControl_Instance.resetBodyRotaion();
                }
                else {
                    // With no finger down above bottomSpeed, the car coasts under a backward
                    // force.
                    if (((Input.touches.Length <= 0) 
                                && (carSpeed > this.bottomSpeed))) {
                        this.decreaseSpeedSlowly();
                        CarControl_MyScript.carControl_Instance.accelerationPressed = false;
                        CarControl_MyScript.carControl_Instance.resetBodyRotaion();
                    }
                    else {
                        // At or above topSpeed, any touch holds the force at zero while the body
                        // stays raised.
                        if (((Input.touches.Length > 0) 
                                    && (carSpeed >= CarControl_MyScript.carControl_Instance.topSpeed))) {
                            this.addForce = (Vector3.forward * 0f);
                            CarControl_MyScript.carControl_Instance.accelerationPressed = true;
                            CarControl_MyScript.carControl_Instance.moveBodyUp();
                        }
                        else {
                            // Any touch below topSpeed runs addAcceleration first. The flag and
                            // moveBodyUp on the next lines then apply whichever touch it was.
                            if (((Input.touches.Length > 0) 
                                        && (carSpeed < CarControl_MyScript.carControl_Instance.topSpeed))) {
                                this.addAcceleration();
                                CarControl_MyScript.carControl_Instance.accelerationPressed = true;
                                CarControl_MyScript.carControl_Instance.moveBodyUp();
                            }
                        }
                    }
                }
            }
        }
    }
    
    public virtual void decreaseSpeedSlowly() {
        // The backward push of a third of maxTorque is only set more than 2 above bottomSpeed;
        // inside that margin the previous force stays. With bottomSpeed 25, that means above 27,
        // and maxTorque 60 gives a push of 20.
        if ((this.carSpeed > (this.bottomSpeed + 2))) {
            this.addForce = ((Vector3.back * this.maxTorque) / 3);
        }
    }
    
    public virtual void applyZeroAccel() {
        this.car_RigidBody.AddForce((Vector3.forward * 0f));
    }
    
    public virtual void applyMinimumSpeed() {
        this.car_RigidBody.AddForce(((Vector3.forward * this.maxTorque) * 10));
    }
    
    /// <summary>
    /// The force falls from eight times maxTorque at rest to maxTorque at top speed. With maxTorque
    /// 50 and speed_factor 0.5 it is 225. Only stationary touches on this button set it; lifting the
    /// finger from the button clears it.
    /// </summary>
    public virtual void addAcceleration() {
        // Touches are checked in index order, so if several touches hit the button, the last one
        // in a Stationary or Ended phase decides the force.
        for (int i = 0; (i < Input.touchCount); i = (i + 1)) {
            if (this.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)) {
                if ((Input.GetTouch(i).phase == TouchPhase.Stationary)) {
                    this.accel_factor = Mathf.Lerp((this.maxTorque * 8), this.maxTorque, CarControl_MyScript.carControl_Instance.speed_factor);
                    this.addForce = (Vector3.forward * this.accel_factor);
                    CarControl_MyScript.carControl_Instance.accelerationPressed = true;
                    CarControl_MyScript.carControl_Instance.moveBodyUp();
                }
                if ((Input.GetTouch(i).phase == TouchPhase.Ended)) {
                    this.addForce = (Vector3.forward * 0f);
                    CarControl_MyScript.carControl_Instance.accelerationPressed = false;
                    CarControl_MyScript.carControl_Instance.moveBodyDown();
                }
            }
        }
    }
    
    public virtual void Main() {
    }
}

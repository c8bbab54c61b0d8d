/*
 * Drives the AI opponent along +z next to the player's car. For the first 4 seconds after level
 * load the opponent's z is copied from the player. After that, each frame carControls chooses a
 * force from its speed, its distance to the player and the flags set by the sensor scripts.
 * turnCar slides the car toward an outer lane while showIndicator is set and the side sensor
 * reports clear. x is clamped to the road. Once the player's script reports death, the rigidbody
 * is made kinematic.
 */
using System;

[Serializable]
public class OpponentCar_MyScript : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject car;
    public CarControl_MyScript carControlScript;
    public int MOVABLE;
    public UnityEngine.GameObject collisiondetector_obj;
    public UnityEngine.GameObject turndetector_obj;
    /// <summary>
    /// Lane centers along x. Only track1_x and track4_x are used as turn targets, so lane changes
    /// cross between the two outer lanes.
    /// </summary>
    private float track1_x = 47.05f;
    private float track2_x = 51.07f;
    private float track3_x = 55.06f;
    private float track4_x = 58.99f;
    public UnityEngine.GameObject leftCollider;
    public UnityEngine.GameObject rightCollider;
    public UnityEngine.Quaternion rotation_traffic = UnityEngine.Quaternion.Euler(0, 0, 0);
    public int driveDirection;
    public float maxActualTorque;
    private float maxTorque;
    public float topSpeed = 30;
    public float currentSpeed;
    public UnityEngine.Vector3 carforwarddirection_vector = UnityEngine.Vector3.forward;
    public UnityEngine.Vector3 carreversedirection_vector = UnityEngine.Vector3.back;
    public int switchPos;
    private float previousZPosition = -1000;
    public float currentTime;
    public System.Boolean showIndicator;
    public System.Boolean turning;
    private float highestSpeed = 60;
    private float turningSpeed;
    public System.Boolean indicator;
    public System.Single currentTrack_Axis;
    public System.Single targetAxis;
    public System.Single temp_xposition;
    public System.Boolean sideClear;
    public UnityEngine.Transform frontLeft_Trans;
    public UnityEngine.Transform frontRight_Trans;
    public UnityEngine.Transform rearLeft_Trans;
    public UnityEngine.Transform rearRight_Trans;
    public RightTrafficCheck rightColliderScript;
    public LeftTrafficCheck leftColliderScript;
    private string moveDirection = "Right";
    private UnityEngine.Rigidbody opponentCar_Rigidbody;
    private UnityEngine.Transform opponentCar_Transform;
    public System.Single force;
    private System.Single speed_factor;
    private System.Single accel_factor;
    /// <summary>
    /// Below this speed, carControls applies a fixed forward push before any other rule is checked.
    /// </summary>
    private System.Single bottomSpeed = 20;
    public System.Boolean brakeCheck_Collison;
    public System.Boolean turnCheck_Collison;
    public System.Boolean brakeApplied;
    public System.Boolean accelerationPressed;

    public OpponentCar_MyScript()
    {
    }

    public virtual void Awake()
    {
        findPlayerCarScript();
    }

    public virtual void Start()
    {
        targetAxis = track1_x;
        opponentCar_Rigidbody = gameObject.GetComponent<UnityEngine.Rigidbody>();
        opponentCar_Transform = gameObject.transform;
        temp_xposition = opponentCar_Transform.position.x;
        UnityEngine.Vector3 startPosition = opponentCar_Transform.position;
        startPosition.y = -1.4f;
        opponentCar_Transform.position = startPosition;
        driveDirection = 1;
        // Putting the center of mass 9.81 units below the origin makes the body resist rolling
        // over.
        opponentCar_Rigidbody.centerOfMass = new UnityEngine.Vector3(0, -9.81f, 0);
        opponentCar_Rigidbody.velocity = new UnityEngine.Vector3(0, 0, 3);
        // With MOVABLE 1, moveDirection becomes "Left". The first turn then reads the left sensor,
        // and the target stays track1_x.
        if (MOVABLE == 1)
        {
            setTurnDirection();
        }
        rightColliderScript = ((RightTrafficCheck)(rightCollider.GetComponent("RightTrafficCheck")));
        leftColliderScript = ((LeftTrafficCheck)(leftCollider.GetComponent("LeftTrafficCheck")));
        // Example: maxActualTorque 100.4 gives maxTorque 301.2, and force rounds to 301 because
        // driveDirection is 1.
        maxTorque = 3 * maxActualTorque;
        force = (float)System.Math.Round(maxTorque / driveDirection);
    }

    public virtual void findPlayerCarScript()
    {
        car = UnityEngine.GameObject.FindGameObjectWithTag("Car");
        if (car != null)
        {
            carControlScript = ((CarControl_MyScript)(car.GetComponent("CarControl_MyScript")));
        }
    }

    public virtual void rotateTiers()
    {
        // Wheels spin at a fixed 360° per second, whatever the car's speed.
        frontLeft_Trans.Rotate(360 * UnityEngine.Time.deltaTime, 0, 0);
        frontRight_Trans.Rotate(360 * UnityEngine.Time.deltaTime, 0, 0);
        rearLeft_Trans.Rotate(360 * UnityEngine.Time.deltaTime, 0, 0);
        rearRight_Trans.Rotate(360 * UnityEngine.Time.deltaTime, 0, 0);
    }

    public virtual void Update()
    {
        turnCar();
        rotateTiers();
        // turnCar runs before carControls, so carControls' rotation and y reset override the turn
        // tilt within the same frame.
        if (!(UnityEngine.Time.timeSinceLevelLoad >= 4))
        {
            UnityEngine.Vector3 position = opponentCar_Transform.position;
            position.z = car.gameObject.transform.position.z;
            opponentCar_Transform.position = position;
        }
        else if (carControlScript.death)
        {
            stopCars();
        }
        else
        {
            carControls();
            // Clamp: x below 46.81 snaps to 47.13, and x above 59.11 snaps to 58.8, which keeps
            // the car just inside the outer lanes.
            if (!(opponentCar_Transform.position.x >= 46.81f))
            {
                UnityEngine.Vector3 position = opponentCar_Transform.position;
                position.x = 47.13f;
                opponentCar_Transform.position = position;
            }
            else if (!(opponentCar_Transform.position.x <= 59.11f))
            {
                UnityEngine.Vector3 position = opponentCar_Transform.position;
                position.x = 58.8f;
                opponentCar_Transform.position = position;
            }
        }
    }

    public virtual void setTurnDirection()
    {
        if (moveDirection == "Left")
        {
            moveDirection = "Right";
            targetAxis = track4_x;
        }
        else if (moveDirection == "Right")
        {
            moveDirection = "Left";
            targetAxis = track1_x;
        }
    }

    public virtual void turnCar()
    {
        if (showIndicator)
        {
            checkSideClearOrNot();
            if (sideClear)
            {
                // Lerp clamps its factor to 0–1, so sideways speed falls from 0.75 to 0.25 of
                // currentSpeed as the car nears topSpeed. At currentSpeed 30 with topSpeed 30 it
                // is 7.5 units per second.
                turningSpeed = UnityEngine.Mathf.Lerp(0.75f * currentSpeed, 0.25f * currentSpeed, speed_factor);
                opponentCar_Transform.position = UnityEngine.Vector3.MoveTowards(opponentCar_Transform.position, new UnityEngine.Vector3(targetAxis, opponentCar_Transform.position.y, opponentCar_Transform.position.z + 3), turningSpeed * UnityEngine.Time.deltaTime);
                temp_xposition = opponentCar_Transform.position.x;
                // The turn ends within 1 unit of the outer target: x below 48.05 when heading for
                // track1_x, or above 57.99 for track4_x. The direction then flips, so the next
                // turn crosses back.
                if ((!(opponentCar_Transform.position.x >= track1_x + 1) && (targetAxis == track1_x)) || (!(opponentCar_Transform.position.x <= track4_x - 1) && (targetAxis == track4_x)))
                {
                    showIndicator = false;
                    setTurnDirection();
                }
            }
            else
            {
                // If the side is blocked, the direction flips while showIndicator stays set. The
                // car then checks the other side next frame and keeps alternating until one side
                // is clear.
                setTurnDirection();
            }
        }
        else
        {
            // When not turning, rotation eases back to straight and x is held at temp_xposition,
            // the last x reached by a turn or the start x. This cancels sideways drift from
            // physics.
            opponentCar_Transform.rotation = UnityEngine.Quaternion.Lerp(opponentCar_Transform.rotation, UnityEngine.Quaternion.Euler(0, 0, 0), UnityEngine.Time.deltaTime * 10);
            UnityEngine.Vector3 position = opponentCar_Transform.position;
            position.x = temp_xposition;
            opponentCar_Transform.position = position;
        }
    }

    public virtual void carControls()
    {
        // Example: velocity 20 gives 32 after scaling and rounding.
        currentSpeed = opponentCar_Rigidbody.velocity.magnitude * 1.6f;
        currentSpeed = UnityEngine.Mathf.Round(currentSpeed);
        speed_factor = currentSpeed / topSpeed;
        // The first matching rule wins: below bottomSpeed, push; player more than 30 ahead, catch
        // up; opponent more than 350 ahead, stop; brake flags; turn flag; otherwise cruise.
        if (!(currentSpeed >= bottomSpeed))
        {
            opponentCar_Rigidbody.AddForce(UnityEngine.Vector3.forward * 1500);
            opponentCar_Rigidbody.AddForce(UnityEngine.Vector3.back * 0);
        }
        else if (!(car.transform.position.z <= opponentCar_Transform.position.z + 30))
        {
            // Example: with force 300 and speed_factor 0.5, the push is 450. At or above topSpeed
            // it is 0.
            accel_factor = UnityEngine.Mathf.Lerp(3 * force, 0, speed_factor);
            opponentCar_Rigidbody.AddForce(UnityEngine.Vector3.forward * accel_factor);
            brakeCheck_Collison = false;
            turnCheck_Collison = false;
            showIndicator = false;
        }
        else if (!(car.transform.position.z + 350 >= opponentCar_Transform.position.z))
        {
            applySuddenBrake();
            showIndicator = false;
        }
        else if (brakeCheck_Collison || brakeApplied)
        {
            // Setting showIndicator makes turnCar start a lane change on the next frame.
            showIndicator = true;
            applyBrake();
        }
        else if (turnCheck_Collison)
        {
            // The backward force grows with speed. With force 300 at speed_factor 0.5 it is 900.
            accel_factor = UnityEngine.Mathf.Lerp(force, 5 * force, speed_factor);
            opponentCar_Rigidbody.AddForce(UnityEngine.Vector3.forward * 0);
            opponentCar_Rigidbody.AddForce(UnityEngine.Vector3.back * accel_factor);
            showIndicator = true;
        }
        else
        {
            accel_factor = UnityEngine.Mathf.Lerp(2 * force, 0, speed_factor);
            opponentCar_Rigidbody.AddForce(UnityEngine.Vector3.forward * accel_factor);
            opponentCar_Rigidbody.AddForce(UnityEngine.Vector3.back * 0);
        }
        // Overwrites any rotation turnCar set earlier in this Update and pins y at -1.4.
        opponentCar_Transform.rotation = rotation_traffic;
        UnityEngine.Vector3 position = opponentCar_Transform.position;
        position.y = -1.4f;
        opponentCar_Transform.position = position;
        previousZPosition = opponentCar_Transform.position.z;
    }

    public virtual void checkSideClearOrNot()
    {
        if (moveDirection == "Left")
        {
            // Eases toward a 5° yaw and roll on the chosen side. sideClear comes from that side's
            // sensor script.
            opponentCar_Transform.rotation = UnityEngine.Quaternion.Lerp(opponentCar_Transform.rotation, UnityEngine.Quaternion.Euler(0, -5, -5), UnityEngine.Time.deltaTime * 10);
            sideClear = leftColliderScript.trafficClear;
        }
        else if (moveDirection == "Right")
        {
            opponentCar_Transform.rotation = UnityEngine.Quaternion.Lerp(opponentCar_Transform.rotation, UnityEngine.Quaternion.Euler(0, 5, 5), UnityEngine.Time.deltaTime * 10);
            sideClear = rightColliderScript.trafficClear;
        }
        showIndicator = true;
    }

    public virtual void applySuddenBrake()
    {
        opponentCar_Rigidbody.AddForce(carforwarddirection_vector * 0);
        // Stops the car outright by zeroing velocity.
        opponentCar_Rigidbody.velocity = UnityEngine.Vector3.zero;
    }

    public virtual void applyBrake()
    {
        opponentCar_Rigidbody.AddForce(carforwarddirection_vector * 0);
        opponentCar_Rigidbody.AddForce(carreversedirection_vector * 0);
        // Braking fixes velocity at 12 along z rather than stopping the car. It is skipped once
        // stopCars has made the body kinematic.
        if (!opponentCar_Rigidbody.isKinematic)
        {
            opponentCar_Rigidbody.velocity = new UnityEngine.Vector3(0, 0, 12);
        }
    }

    public virtual void destroyGameObject()
    {
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void stopCars()
    {
        // Once the body is kinematic, forces no longer move it. Nothing in this class reverts it.
        if (!opponentCar_Rigidbody.isKinematic)
        {
            opponentCar_Rigidbody.isKinematic = true;
        }
    }
}

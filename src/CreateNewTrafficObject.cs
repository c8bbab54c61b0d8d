/*
 * Spawns traffic ahead of the player's car from a pool that holds one inactive instance per
 * prefab, reused in turn. Start builds the pool, applies the opposite-traffic preference by
 * swapping lanes, and in PoliceChase mode tunes the thief car from the player's car. It then
 * spawns into all four lanes. Each createNewTraffic call places the thief car when createTheifCar
 * is set, or otherwise a pooled car, and then one extra pooled car 50 units further along the same
 * lane. Every spawned car gets a speed and a direction from the player's speed and the
 * DriveDirections preference.
 */
using UnityEngine;

[System.Serializable]
public class CreateNewTrafficObject : MonoBehaviour
{
    //traffic
    GameObject[] trafficCars_GO;
    public GameObject[] trafficCars_Prefabs;

    /// <summary>
    /// trafficCount starts at 1 and increases for every car placed, main or extra. It feeds the
    /// every-seventh test in checkAndGetMovable.
    /// </summary>
    public int trafficCount;

    //theif attributes
    public GameObject theifCar_GO;
    /// <summary>
    /// These are the x positions of the four lanes. swapTrackPositions may exchange them at Start.
    /// </summary>
    float track1_x;
    float track2_x;
    float track3_x;
    float track4_x;
    float track_y;

    /// <summary>
    /// The speed range is recomputed on each spawn, so these hold the range used by the last
    /// spawned car.
    /// </summary>
    float carMaxSpeed;
    float carMinSpeed;

    /// <summary>
    /// When this is set, the next createNewTraffic call places the thief car instead of a pooled
    /// car, and clears the flag.
    /// </summary>
    public bool createTheifCar;

    int carindex;

    TheifCar_Script theifCar_Script;
    string atmosphereName;

    public CreateNewTrafficObject()
    {
        trafficCars_GO = new GameObject[25];
        trafficCount = 1;
        track1_x = 47.05f;
        track2_x = 51.07f;
        track3_x = 55.06f;
        track4_x = 58.99f;
        track_y = -1.35f;
    }
    public virtual void Start()
    {
        for (int i = 0; i < trafficCars_Prefabs.Length; i++)
        {
            trafficCars_GO[i] = (GameObject)Instantiate(trafficCars_Prefabs[i], Vector3.zero, Quaternion.identity);
            trafficCars_GO[i].SetActive(false);
        }
        // Start index is 0 to 19, within the cars filled; each spawn takes the slot just below it,
        // wrapping to the last filled slot.
        carindex = Random.Range(0, 20) % trafficCars_Prefabs.Length;

        atmosphereName = PlayerPrefs.GetString("Atmosphere", "Day");

        string OppositeTraffic = PlayerPrefs.GetString("OppositeTraffic", "LeftSide");
        if (OppositeTraffic == "RightSide")
        {
            swapTrackPositions();
        }

        // This needs CarControl_MyScript.carControl_Instance to be set when this Start runs. The
        // thief gets 75% of the player's top speed, so a top speed of 200 gives 150, and twice its
        // max torque.
        if (CarControl_MyScript.carControl_Instance.gameMode == "PoliceChase")
        {
            theifCar_Script = (TheifCar_Script)theifCar_GO.GetComponent("TheifCar_Script");
            theifCar_Script.topSpeed = 0.75f * CarControl_MyScript.carControl_Instance.topSpeed;
            theifCar_Script.maxActualTorque = 2 * CarControl_MyScript.carControl_Instance.maxTorque;
        }

        createFirstTrafficCars();
    }

    public virtual void createFirstTrafficCars()
    {
        createNewTraffic(track1_x);
        createNewTraffic(track2_x);
        createNewTraffic(track3_x);
        createNewTraffic(track4_x);
    }

    public virtual void createNewTraffic(float track_pos)
    {
        if (createTheifCar)
        {
            createNewTheifCar(track_pos);
        }
        else
        {
            createTrafficCar(track_pos);
        }

    }

    public virtual void createNewTheifCar(float track_pos)
    {
        // The integer overload returns 100 to 149, so the thief appears closer than regular
        // traffic, which spawns 100 to 299 ahead.
        float distance_temp = Random.Range(100, 150);
        float newDist = CarControl_MyScript.carControl_Instance.playerCar_Transform.position.z + distance_temp;
        theifCar_GO.transform.position = new Vector3(track_pos, -1.4f, newDist);
        theifCar_GO.SetActive(true);
        // The initial speed is applied only after the thief car has been positioned and activated.
        theifCar_Script.setInitialSpeed();
        createTheifCar = false;
        //extra traffic
        createExtraTraffic(distance_temp, track_pos);
    }

    public virtual void createTrafficCar(float track_pos)
    {
        trafficCount++;
        // Decrement with wraparound cycles through the slots that hold a car.
        if (carindex <= 0)
            carindex = trafficCars_Prefabs.Length;
        carindex--;
        // The integer Random.Range excludes its upper bound, so the distance is 100 to 299 units
        // ahead of the player.
        float distance_temp = Random.Range(100, 300);
        Vector3 newpos = CarControl_MyScript.carControl_Instance.playerCar_Transform.position;
        newpos.y = track_y;
        newpos.z = newpos.z + distance_temp;


        newpos.x = track_pos;
        GameObject trafficCar = trafficCars_GO[carindex];

        trafficCar.gameObject.SetActive(true);
        trafficCar.transform.position = newpos;
        trafficCar.gameObject.GetComponent<Rigidbody>().rotation = Quaternion.identity;
        TrafficScript trafficScript = (TrafficScript)(trafficCar.GetComponent("TrafficScript"));
        trafficScript.currentTrack_Axis = track_pos;
        // The minimum speed is 30% of the player's speed, with a floor of 30, and the maximum is
        // 15 above it. A player at 150 gives 45 to 60, and a player at 50 gives 30 to 45.
        float minSpeed = CarControl_MyScript.carControl_Instance.currentSpeed * (0.3f);
        if (!(minSpeed >= 30))
            minSpeed = 30;
        carMinSpeed = minSpeed;
        carMaxSpeed = minSpeed + 15;

        float trafficTopSpeed = Random.Range(carMinSpeed, carMaxSpeed);
        // This rounds to one decimal, so 47.36 becomes 473.6, then 474, then 47.4.
        trafficTopSpeed = Mathf.Round(trafficTopSpeed * 10) / (10);
        trafficScript.topSpeed = trafficTopSpeed;
        // The main car is flagged true here. The extra car from createExtraTraffic is flagged
        // false.
        trafficScript.createNewTrafficFront = true;

        createExtraTraffic(distance_temp, track_pos);

        // With DriveDirections 2, the default, lanes 1 and 2 carry oncoming cars turned 180
        // degrees and lanes 3 and 4 carry forward cars. Any other value sends every lane forward.
        // The float equality holds because track_pos comes from these same fields.
        int drivingDir = PlayerPrefs.GetInt("DriveDirections", 2);
        if (drivingDir == 2)
        {
            if ((track_pos == track1_x) || (track_pos == track2_x))
            {
                trafficScript.carforwarddirection_vector = Vector3.back;
                trafficScript.carreversedirection_vector = Vector3.forward;
                trafficScript.rotation_traffic = Quaternion.Euler(0, 180, 0);
            }
            else
            {
                // Only forward-moving cars get MOVABLE assigned. The oncoming branch leaves the
                // reused instance's value as it was.
                trafficScript.MOVABLE = checkAndGetMovable(drivingDir);
                trafficScript.carforwarddirection_vector = Vector3.forward;
                trafficScript.carreversedirection_vector = Vector3.back;
                trafficScript.rotation_traffic = Quaternion.Euler(0, 0, 0);
            }
        }
        else
        {
            trafficScript.MOVABLE = checkAndGetMovable(drivingDir);
            trafficScript.carforwarddirection_vector = Vector3.forward;
            trafficScript.carreversedirection_vector = Vector3.back;
            trafficScript.rotation_traffic = Quaternion.Euler(0, 0, 0);
        }

        // This is called after every field is set, so the traffic script picks up the full new
        // configuration.
        trafficScript.updateNewValues();
    }

    public virtual int checkAndGetMovable(int drivingDir)
    {
        // This returns 1 only when DriveDirections is not 2 and the count is a multiple of 7, such
        // as 7 or 14. Otherwise it returns 0.
        if (drivingDir == 2)
        {
            return 0;
        }
        else if (trafficCount % 7 == 0)
        {
            return 1;
        }
        else
        {
            return 0;
        }

    }

    public virtual void swapTrackPositions()
    {
        // After the swap, lanes 1 and 2 take the x positions of lanes 3 and 4, and the reverse.
        // For example, track1_x becomes 55.06, which moves the oncoming lanes to the other side.
        float temp1 = track1_x;
        float temp2 = track2_x;
        track1_x = track3_x;
        track2_x = track4_x;
        track3_x = temp1;
        track4_x = temp2;
    }

    public virtual void createExtraTraffic(float distance_temp, float track)
    {
        trafficCount++;
        // This uses the same downward wraparound as createTrafficCar, so the extra car takes the
        // slot just below the main car.
        if (carindex <= 0)
            carindex = trafficCars_Prefabs.Length;
        carindex--;
        // The extra car sits 50 units behind the main car's spawn point, measured from the player.
        // A distance of 180 gives 230.
        float backDist = distance_temp + 50;
        Vector3 newpos = CarControl_MyScript.carControl_Instance.playerCar_Transform.position;
        newpos.y = track_y;
        newpos.z = newpos.z + backDist;


        newpos.x = track;
        GameObject trafficCar = trafficCars_GO[carindex];

        trafficCar.gameObject.SetActive(true);
        trafficCar.transform.position = newpos;
        trafficCar.gameObject.GetComponent<Rigidbody>().rotation = Quaternion.identity;
        TrafficScript trafficScript = (TrafficScript)(trafficCar.GetComponent("TrafficScript"));
        trafficScript.currentTrack_Axis = track;
        //Random Speed generation ---------
        float minSpeed = CarControl_MyScript.carControl_Instance.currentSpeed * (0.3f);
        if (!(minSpeed >= 30))
            minSpeed = 30;
        carMinSpeed = minSpeed;
        carMaxSpeed = minSpeed + 15;
        float trafficTopSpeed = Random.Range(carMinSpeed, carMaxSpeed);
        trafficTopSpeed = Mathf.Round(trafficTopSpeed * 10) / (10);
        trafficScript.topSpeed = trafficTopSpeed;
        trafficScript.createNewTrafficFront = false;

        int drivingDir = PlayerPrefs.GetInt("DriveDirections", 2);
        if (drivingDir == 2)
        {
            if ((track == track1_x) || (track == track2_x))
            {
                trafficScript.carforwarddirection_vector = Vector3.back;
                trafficScript.carreversedirection_vector = Vector3.forward;
                trafficScript.rotation_traffic = Quaternion.Euler(0, 180, 0);
            }
            else
            {
                trafficScript.MOVABLE = checkAndGetMovable(drivingDir);
                trafficScript.carforwarddirection_vector = Vector3.forward;
                trafficScript.carreversedirection_vector = Vector3.back;
                trafficScript.rotation_traffic = Quaternion.Euler(0, 0, 0);
            }
        }
        else
        {
            trafficScript.MOVABLE = checkAndGetMovable(drivingDir);
            trafficScript.carforwarddirection_vector = Vector3.forward;
            trafficScript.carreversedirection_vector = Vector3.back;
            trafficScript.rotation_traffic = Quaternion.Euler(0, 0, 0);
        }

        trafficScript.updateNewValues();
    }

}

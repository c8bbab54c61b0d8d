/*
 * Streams Day scenery blocks 99 units apart along z, moving pooled instances instead of creating
 * new ones. Start fills the pools from day_env, places the fencing and lays two blocks. Later
 * blocks come from createNewTerrian, which DestroyBridgeOnCarPass calls when a block falls behind
 * the camera. terrianCount walks a fixed sequence of block types and restarts after 57. Types with
 * three copies hand them out in rotation, so each copy is reused every third block of that type.
 */
using UnityEngine;

[System.Serializable]
public class CreateTerrian_MyScript : MonoBehaviour
{
    public float borderlength;
    Vector3 newpos;
    public int terrianCount;
    public int waterTerrianDivider;
    public int waterTerrian;

    //environment Component
    public GameObject fencings_env;
    public int envpos;
    public string gameAtmosphere;

    public GameObject[] day_env;
    /// <summary>
    /// Trees, slums and buildings each have three rotating copies. Flyover, junction and bridge
    /// have one instance each. The three water slots are always placed together.
    /// </summary>
    GameObject[] day_trees1_Pooled;
    GameObject[] day_trees2_Pooled;
    GameObject[] day_buildings_Pooled;
    GameObject[] day_slum_Pooled;
    GameObject day_bridge_Pooled;
    GameObject day_flyover_Pooled;
    GameObject day_junction_Pooled;
    GameObject[] day_water_Pooled;

    GameObject fencing_Pooled;

    GameObject temp_Environment;
    /// <summary>
    /// The rotation indices start at 0, so the first copy handed out of each pool is slot 0.
    /// </summary>
    int tree1_env_index;
    int tree2_env_index;
    int buildings_env_index;
    int slum_env_index;

    public CreateTerrian_MyScript()
    {
        waterTerrianDivider = 10;
        waterTerrian = -1;
        envpos = 1;

        day_trees1_Pooled = new GameObject[3];
        day_trees2_Pooled = new GameObject[3];
        day_buildings_Pooled = new GameObject[3];
        day_slum_Pooled = new GameObject[3];
        day_water_Pooled = new GameObject[3];

    }
    public virtual void Start()
    {
        gameAtmosphere = PlayerPrefs.GetString("Atmosphere", "Day");
        // Each block advances newpos by 99. The first two blocks land at z -35.255 and 63.745.
        borderlength = 99;
        newpos = new Vector3(52.97629f, -1.455f, -35.255f);

        // Pools are only filled for Day; other atmospheres place no blocks.
        if (gameAtmosphere == "Day")
        {
            // A single fencing instance exists, and createFencing moves it rather than creating
            // another.
            fencing_Pooled = (GameObject)Instantiate(fencings_env, newpos, Quaternion.Euler(0, 180, 0));
            for (int i = 0; i < day_env.Length; i++)
            {
                intitializeDayEnvironment(i);
            }
        }

        for (var i = 0; i < 2; i++)
        {
            createNewTerrian();
        }
    }

    public virtual void intitializeDayEnvironment(int i)
    {
        GameObject temp;
        // The day_env index chooses the pool: 0 trees1, 1 trees2, 2 slum and 3 buildings, three
        // copies each; 4 flyover, 5 junction, 6 bridge; 7 to 9 water slots 0 to 2. Any other index
        // creates nothing.
        if (i == 0)
        {
            for (int p = 0; p < 3; p++)
            {
                temp = (GameObject)Instantiate(day_env[i], newpos, Quaternion.Euler(0, 180, 0));
                // Copies start inactive at the start position, turned 180 degrees about y. Handing
                // one out later changes only its position and active state.
                temp.SetActive(false);
                day_trees1_Pooled[p] = temp;
            }
        }
        else if (i == 1)
        {
            for (int p = 0; p < 3; p++)
            {
                temp = (GameObject)Instantiate(day_env[i], newpos, Quaternion.Euler(0, 180, 0));
                temp.SetActive(false);
                day_trees2_Pooled[p] = temp;
            }
        }
        else if (i == 2)
        {
            for (int p = 0; p < 3; p++)
            {
                temp = (GameObject)Instantiate(day_env[i], newpos, Quaternion.Euler(0, 180, 0));
                temp.SetActive(false);
                day_slum_Pooled[p] = temp;
            }
        }
        else if (i == 3)
        {
            for (int p = 0; p < 3; p++)
            {
                temp = (GameObject)Instantiate(day_env[i], newpos, Quaternion.Euler(0, 180, 0));
                temp.SetActive(false);
                day_buildings_Pooled[p] = temp;
            }
        }
        else if (i == 4)
        {
            temp = (GameObject)Instantiate(day_env[i], newpos, Quaternion.Euler(0, 180, 0));
            temp.SetActive(false);
            day_flyover_Pooled = temp;
        }
        else if (i == 5)
        {
            temp = (GameObject)Instantiate(day_env[i], newpos, Quaternion.Euler(0, 180, 0));
            temp.SetActive(false);
            day_junction_Pooled = temp;
        }
        else if (i == 6)
        {
            temp = (GameObject)Instantiate(day_env[i], newpos, Quaternion.Euler(0, 180, 0));
            temp.SetActive(false);
            day_bridge_Pooled = temp;
        }
        else if (i == 7)
        {
            temp = (GameObject)Instantiate(day_env[i], newpos, Quaternion.Euler(0, 180, 0));
            temp.SetActive(false);
            day_water_Pooled[0] = temp;
        }
        else if (i == 8)
        {
            temp = (GameObject)Instantiate(day_env[i], newpos, Quaternion.Euler(0, 180, 0));
            temp.SetActive(false);
            day_water_Pooled[1] = temp;
        }
        else if (i == 9)
        {
            temp = (GameObject)Instantiate(day_env[i], newpos, Quaternion.Euler(0, 180, 0));
            temp.SetActive(false);
            day_water_Pooled[2] = temp;
        }
    }

    public virtual void createNewTerrian()
    {
        // The counter increases before the block is chosen, so the first block uses count 1.
        terrianCount++;
        createDefaultTerrian();
        newpos.z = newpos.z + borderlength;
    }

    public virtual void createDefaultTerrian()
    {
        if (gameAtmosphere == "Day")
        {
            temp_Environment = getDayEnvironment();

            temp_Environment.transform.position = newpos;
            temp_Environment.SetActive(true);
        }
    }

    public virtual GameObject getDayEnvironment()
    {
        // The fence moves at counts 11, 21, 31, 54 and 57, before the block is placed, so at 54 it
        // uses newpos before the water advances it.
        if (((terrianCount == 11) || (terrianCount == 21)) || (terrianCount == 31) || (terrianCount == 54) || (terrianCount == 57))
        {
            createFencing();
        }
        GameObject temp;
        // The sequence runs: counts 1 to 10 tree1, 11 to 20 tree2, 21 to 30 slum, 31 to 35
        // buildings, 36 flyover, 37 to 41 buildings, 42 junction, 43 to 47 buildings, 48 bridge,
        // 49 to 53 buildings, and 54 to 56 water from a single call.
        if (terrianCount < 11)
        {
            temp = getDayTree1Env();
        }
        else if (terrianCount < 21)
        {
            temp = getDayTree2Env();
        }
        else if (terrianCount < 31)
        {
            temp = getDaySlumEnv();
        }
        //2-building,3-flyover,4-building,5-junction,6-building,7-bridge,8-building,9-water
        else if (terrianCount < 36)
        {
            temp = getDayBuildingsEnv();
        }
        else if (terrianCount < 37)
        {
            temp = getDayFlyoverEnv();
        }
        else if (terrianCount < 42)
        {
            temp = getDayBuildingsEnv();
        }
        else if (terrianCount < 43)
        {
            temp = getDayJunctionEnv();
        }
        else if (terrianCount < 48)
        {
            temp = getDayBuildingsEnv();
        }
        else if (terrianCount < 49)
        {
            temp = getDayBridgeEnv();
        }
        else if (terrianCount < 54)
        {
            temp = getDayBuildingsEnv();
        }
        else if (terrianCount < 57)
        {
            temp = getDayWaterEnv();
        }

        else
        {
            // Count 57 resets to 0 and places tree1. The next call gives count 1, so every cycle
            // after the first has 11 tree1 blocks instead of 10.
            terrianCount = 0;
            temp = getDayTree1Env();

        }
        return temp;
    }

    public virtual GameObject getDayTree1Env()
    {
        GameObject temp;
        // The pool slot cycles 0, 1, 2, 0. The getters for trees2, buildings and slums work the
        // same way.
        if (tree1_env_index == 0)
        {
            tree1_env_index = 1;
            temp = day_trees1_Pooled[0];
        }
        else if (tree1_env_index == 1)
        {
            tree1_env_index = 2;
            temp = day_trees1_Pooled[1];
        }
        else
        {
            tree1_env_index = 0;
            temp = day_trees1_Pooled[2];
        }
        return temp;
    }

    public virtual GameObject getDayTree2Env()
    {
        GameObject temp;
        if (tree2_env_index == 0)
        {
            tree2_env_index = 1;
            temp = day_trees2_Pooled[0];
        }
        else if (tree2_env_index == 1)
        {
            tree2_env_index = 2;
            temp = day_trees2_Pooled[1];
        }
        else
        {
            tree2_env_index = 0;
            temp = day_trees2_Pooled[2];
        }
        return temp;
    }

    public virtual GameObject getDayBuildingsEnv()
    {
        GameObject temp;
        if (buildings_env_index == 0)
        {
            buildings_env_index = 1;
            temp = day_buildings_Pooled[0];
        }
        else if (buildings_env_index == 1)
        {
            buildings_env_index = 2;
            temp = day_buildings_Pooled[1];
        }
        else
        {
            buildings_env_index = 0;
            temp = day_buildings_Pooled[2];
        }
        return temp;
    }

    public virtual GameObject getDaySlumEnv()
    {
        GameObject temp;
        if (slum_env_index == 0)
        {
            slum_env_index = 1;
            temp = day_slum_Pooled[0];
        }
        else if (slum_env_index == 1)
        {
            slum_env_index = 2;
            temp = day_slum_Pooled[1];
        }
        else
        {
            slum_env_index = 0;
            temp = day_slum_Pooled[2];
        }
        return temp;
    }

    /// <summary>
    /// Flyover, junction and bridge have one instance each, so each appearance moves that same
    /// object.
    /// </summary>
    public virtual GameObject getDayJunctionEnv()
    {
        return day_junction_Pooled;
    }

    public virtual GameObject getDayFlyoverEnv()
    {
        return day_flyover_Pooled;
    }

    public virtual GameObject getDayBridgeEnv()
    {
        return day_bridge_Pooled;
    }

    /// <summary>
    /// Places water slots 0 and 1 directly and advances newpos and terrianCount twice. The caller
    /// then places slot 2, so one call covers three blocks. Entered at count 54, it leaves the
    /// count at 56.
    /// </summary>
    public virtual GameObject getDayWaterEnv()
    {
        day_water_Pooled[0].transform.position = newpos;
        day_water_Pooled[0].SetActive(true);
        newpos.z = newpos.z + borderlength;
        terrianCount++;
        day_water_Pooled[1].transform.position = newpos;
        day_water_Pooled[1].SetActive(true);
        newpos.z = newpos.z + borderlength;
        terrianCount++;
        return day_water_Pooled[2];
    }

    //function cratefencing --------
    public virtual void createFencing()
    {

        // The fence is set 45 units behind the current block position, at a fixed height of 0.1.
        fencing_Pooled.transform.position = newpos;
        fencing_Pooled.transform.position = new Vector3(fencing_Pooled.transform.position.x, fencing_Pooled.transform.position.y, fencing_Pooled.transform.position.z - 45);
        fencing_Pooled.transform.position = new Vector3(fencing_Pooled.transform.position.x, 0.1f, fencing_Pooled.transform.position.z);
        fencing_Pooled.SetActive(true);
    }

}

/*
 * Lays nine road pieces 10 units apart along z at Start, the first at z -25.461334. Each piece's
 * DestroyRoadOnCarPass script gets the material for the chosen atmosphere. createNewRoad appends
 * one piece after the last. getRoadMaterial returns the snow, desert or cement material for Snow,
 * Desert or Day, and the night material for any other value.
 */
using UnityEngine;

[System.Serializable]
public class CreateRoad : MonoBehaviour
{
    public float roadlength;
    Vector3 newpos;
    public GameObject road;
    public Material snowroad_material;
    public Material desertroad_material;
    public Material nightroad_material;
    public Material cementroad_material;
    public string gameMode;

    public virtual void Start()
    {
        // gameMode holds the "Atmosphere" preference, which defaults to Day, and it selects the
        // road material.
        gameMode = PlayerPrefs.GetString("Atmosphere", "Day");
        roadlength = 10;
        newpos = new Vector3(53, -1.41f, -35.461334f);
        for (int i = 0; i < 9; i++)
        {
            createNewRoad();
        }
    }

    public virtual void createNewRoad()
    {
        newpos.z = newpos.z + roadlength;
        GameObject roadPiece = (GameObject)Instantiate(road, newpos, Quaternion.identity);
        DestroyRoadOnCarPass roadPiece_Script = (DestroyRoadOnCarPass)roadPiece.GetComponent("DestroyRoadOnCarPass");
        roadPiece_Script.roadMaterial = getRoadMaterial();
    }

    public virtual Material getRoadMaterial()
    {
        if (gameMode == "Snow")
        {
            return snowroad_material;
        }
        else if (gameMode == "Desert")
        {
            return desertroad_material;
        }
        else if (gameMode == "Day")
        {
            return cementroad_material;
        }
        else
        {
            return nightroad_material;
        }
    }
}

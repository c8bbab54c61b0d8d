/*
 * Lays ground tiles along z, 0.5 apart. Start places three tiles, and each createNewTerrian call
 * adds one grass tile. When the counter reaches a multiple of 10, the call lays three water tiles
 * in a row instead. The counter starts at 1 and increases before the check, so the first water
 * strip comes on the ninth call, at count 10.
 */
using UnityEngine;

[System.Serializable]
public class CreateTerrian : MonoBehaviour
{
    public float borderlength;
    public Vector3 newpos;
    public GameObject terrian;
    public GameObject terrian_grass;
    public GameObject water;

    public int terrians_count;

    public virtual void Start()
    {
        terrians_count = 1;
        borderlength = 0.5f;
        newpos = new Vector3(52.28833f, 0, -4.755f);
        for (int i = 0; i < 3; i++)
        {
            createNewTerrian();
        }
    }

    public virtual void createNewTerrian()
    {
        terrians_count++;
        if ((terrians_count % 10) == 0)
        {
            Instantiate(water, newpos, Quaternion.identity);
            newpos.z = newpos.z + borderlength;
            Instantiate(water, newpos, Quaternion.identity);
            newpos.z = newpos.z + borderlength;
            Instantiate(water, newpos, Quaternion.identity);
        }
        else
        {
            Instantiate(terrian_grass, newpos, Quaternion.identity);
        }

        newpos.z = newpos.z + borderlength;
    }
}

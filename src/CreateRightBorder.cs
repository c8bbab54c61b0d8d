/*
 * At Start, places 20 copies of rightBorder in a row along z, 0.1 apart from a fixed point, each
 * turned 180 degrees about y. createNewRightBorder adds one more after the last copy.
 */
using UnityEngine;

[System.Serializable]
public class CreateRightBorder : MonoBehaviour
{
    public float borderlength;
    public Vector3 newpos;
    public GameObject rightBorder;

    public virtual void Start()
    {
        borderlength = 0.1f;
        newpos = new Vector3(52.32747f, -0.1545969f, -5.614376f);
        for (int i = 0; i < 20; i++)
        {
            createNewRightBorder();
        }
    }

    public virtual void createNewRightBorder()
    {
        newpos.z = newpos.z + borderlength;
        Instantiate(rightBorder, newpos, Quaternion.Euler(0, 180, 0));
    }
}

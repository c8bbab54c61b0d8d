/*
 * At Start, places 20 unrotated copies of leftBorder in a row along z, 0.1 apart from a fixed
 * point. createNewLeftBorder adds one more after the last copy.
 */
using UnityEngine;

[System.Serializable]
public class CreateLeftBorder : MonoBehaviour
{
    public float borderlength;
    public Vector3 newpos;
    public GameObject leftBorder;

    public virtual void Start()
    {
        borderlength = 0.1f;
        newpos = new Vector3(52.24104f, -0.1545969f, -5.124851f);
        for (int i = 0; i < 20; i++)
        {
            createNewLeftBorder();
        }
    }

    public virtual void createNewLeftBorder()
    {
        newpos.z = newpos.z + borderlength;
        Instantiate(leftBorder, newpos, Quaternion.Euler(0, 0, 0));
    }
}

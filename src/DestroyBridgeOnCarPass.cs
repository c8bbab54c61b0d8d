using UnityEngine;

/// <summary>
/// Disables, without destroying, its object once the camera is more than 40 units past it; the
/// pooled block can then be repositioned. It has the next block laid ahead.
/// </summary>
[System.Serializable]
public class DestroyBridgeOnCarPass : MonoBehaviour
{
    public GameObject camera_obj;
    public CreateTerrian_MyScript terrian_script;

    public virtual void Start()
    {
        camera_obj = GameObject.FindGameObjectWithTag("MainCamera");

        GameObject terrian = GameObject.FindGameObjectWithTag("CreateTerrian");
        terrian_script = (CreateTerrian_MyScript)terrian.GetComponent("CreateTerrian_MyScript");
    }

    public virtual void Update()
    {
        // Compares world z only; the road runs along +z.
        if (camera_obj.transform.position.z > transform.position.z + 40)
        {
            gameObject.SetActive(false);
            terrian_script.createNewTerrian();
        }
    }

}

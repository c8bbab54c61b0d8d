using UnityEngine;

/// <summary>
/// A road piece laid by CreateRoad: it wears roadMaterial, the material of the chosen setting, and
/// is destroyed once the camera is more than 40 units past it, the test DestroyBridgeOnCarPass uses,
/// and has CreateRoad lay the next piece ahead.
/// </summary>
[System.Serializable]
public class DestroyRoadOnCarPass : MonoBehaviour
{
	public Material roadMaterial;
	public GameObject camera_obj;
	public CreateRoad road_script;

	public virtual void Start()
	{
		camera_obj = GameObject.FindGameObjectWithTag("MainCamera");
		road_script = (CreateRoad)GameObject.FindGameObjectWithTag("CreateRoad").GetComponent("CreateRoad");

		// Renderer.materials returns a copy, so the edited array is assigned back.
		Material[] road_materials = GetComponent<Renderer>().materials;
		if (road_materials == null || road_materials.Length == 0)
		{
			road_materials = new Material[1];
		}
		road_materials[0] = roadMaterial;
		GetComponent<Renderer>().materials = road_materials;
	}

	public virtual void Update()
	{
		// Compares world z only; the road runs along +z.
		if (camera_obj.transform.position.z > transform.position.z + 40)
		{
			Destroy(gameObject);
			road_script.createNewRoad();
		}
	}
}

/*
 * When the stored Atmosphere is "Night", spawns two copies of the street-light prefab at scene
 * start as children of this object, rotated 90° about x, at mirrored local positions on opposite
 * sides and ends.
 */
using UnityEngine;

[System.Serializable]
public class CheckAndAddStreetLight : MonoBehaviour 
{
	public GameObject streetLight;
	
	public virtual void Start () {
		string atmosphere = PlayerPrefs.GetString("Atmosphere","Day");
		if(atmosphere=="Night"){
			var streetLightObj = Instantiate(streetLight,Vector3.zero,Quaternion.Euler(90,0,0)) as GameObject;
			// Parenting before setting scale and position makes both values local to this object,
			// so the lights move with it.
			streetLightObj.transform.parent = this.gameObject.transform;
			streetLightObj.transform.localScale = Vector3.one;
			streetLightObj.transform.localPosition = new Vector3(7,4.19f,-22.5f);
			
			var streetLight2 = Instantiate(streetLight,Vector3.zero,Quaternion.Euler(90,0,0)) as GameObject;
			streetLight2.transform.parent = this.gameObject.transform;
			streetLight2.transform.localScale = Vector3.one;
			streetLight2.transform.localPosition = new Vector3(-7,4.19f,22.5f);
		}
	}
}

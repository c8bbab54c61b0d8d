/*
 * Swaps a brake light material's texture between on and off versions to match the car controller's
 * brakeApplied flag, polled every frame.
 */
using UnityEngine;
using System;

[Serializable]
public class ShowBrakeLightsOnApplied : MonoBehaviour {
	private bool brakeLights = false;
	public  Material brakeLights_Material;
	public  Texture brakeLight_ON;
	public  Texture brakeLight_OFF;
	public virtual    void Update (){
		checkBrakeLight();
	}
	public virtual     void checkBrakeLight (){
		// The texture is reassigned only when the flag differs from the cached value, not on every
		// frame.
		if(brakeLights != CarControl_MyScript.carControl_Instance.brakeApplied) {
			brakeLights = CarControl_MyScript.carControl_Instance.brakeApplied;
				if(brakeLights)
					brakeLights_Material.mainTexture = brakeLight_ON;
				else
					brakeLights_Material.mainTexture = brakeLight_OFF;
		}
	}
	public virtual    void Main (){}
}

/*
 * At scene start, picks the driving controls from the stored AccelerationType: both pedals when it
 * is "Manual" or unset, otherwise the auto-accelerate control.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CheckAndActivateAutoAccel : MonoBehaviour
{
	public GameObject autoAccel;
	public GameObject brakePedal;
	public GameObject accelPedal;
  
  public virtual void Start () {
  	if(PlayerPrefs.GetString("AccelerationType","Manual")=="Manual"){
  		brakePedal.SetActive(true);
		accelPedal.SetActive(true);
  		
 		autoAccel.SetActive(false);
 	} else {
  		brakePedal.SetActive(false);
		accelPedal.SetActive(false);
  		
 		autoAccel.SetActive(true);
 	}
  
  }
}

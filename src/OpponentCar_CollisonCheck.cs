/*
 * Sets brakeApplied and clears accelerationPressed on the opponent script while a "Traffic" or
 * untagged collider is inside this trigger, and reverses both on exit. Unlike the other sensors,
 * it finds the car in Start by the "OpponentCar" tag rather than through an inspector field.
 */
using System;

[Serializable]
public class OpponentCar_CollisonCheck : UnityEngine.MonoBehaviour
{
    public OpponentCar_MyScript oppoCar_Scrip;

    public OpponentCar_CollisonCheck()
    {
    }

    public virtual void Start()
    {
        UnityEngine.GameObject oppoCar = UnityEngine.GameObject.FindGameObjectWithTag("OpponentCar");
        oppoCar_Scrip = ((OpponentCar_MyScript)(oppoCar.GetComponent("OpponentCar_MyScript")));
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider collider)
    {
        if ((collider.gameObject != null) && ((collider.gameObject.tag == "Traffic") || (collider.gameObject.tag == "Untagged")))
        {
            // carControls treats brakeApplied the same as brakeCheck_Collison: it brakes and sets
            // showIndicator.
            oppoCar_Scrip.brakeApplied = true;
            oppoCar_Scrip.accelerationPressed = false;
        }
    }

    public virtual void OnTriggerExit(UnityEngine.Collider collider)
    {
        if ((collider.gameObject != null) && ((collider.gameObject.tag == "Traffic") || (collider.gameObject.tag == "Untagged")))
        {
            oppoCar_Scrip.brakeApplied = false;
            oppoCar_Scrip.accelerationPressed = true;
        }
    }
}

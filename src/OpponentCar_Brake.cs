/*
 * Trigger handler for the opponent car's brake sensor. It sets brakeCheck_Collison while a
 * "Traffic" or untagged collider is inside the trigger and clears it on exit. carControls turns
 * that flag into braking plus a lane-change signal.
 */
using System;

[Serializable]
public class OpponentCar_Brake : UnityEngine.MonoBehaviour
{
    public OpponentCar_MyScript oppoCar_Script;
    public UnityEngine.GameObject oppoCar;

    public OpponentCar_Brake()
    {
    }

    public virtual void Start()
    {
        oppoCar_Script = ((OpponentCar_MyScript)(oppoCar.GetComponent("OpponentCar_MyScript")));
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider collider)
    {
        if ((collider != null) && ((collider.gameObject.tag == "Traffic") || (collider.gameObject.tag == "Untagged")))
        {
            oppoCar_Script.brakeCheck_Collison = true;
        }
    }

    public virtual void OnTriggerExit(UnityEngine.Collider collider)
    {
        // The flag clears when any matching collider leaves, even if another matching collider is
        // still inside.
        if ((collider.gameObject.tag == "Traffic") || (collider.gameObject.tag == "Untagged"))
        {
            oppoCar_Script.brakeCheck_Collison = false;
        }
    }
}

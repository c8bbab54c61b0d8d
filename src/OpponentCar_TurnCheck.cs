/*
 * Trigger handler for the opponent car's turn sensor. It sets turnCheck_Collison while a "Traffic"
 * or untagged collider is inside and clears it on exit. carControls applies a backward force and
 * signals a lane change for this flag, but only when no earlier speed, distance or brake rule
 * matches.
 */
using System;

[Serializable]
public class OpponentCar_TurnCheck : UnityEngine.MonoBehaviour
{
    public OpponentCar_MyScript oppoCar_Script;
    public UnityEngine.GameObject oppoCar;

    public OpponentCar_TurnCheck()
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
            oppoCar_Script.turnCheck_Collison = true;
        }
    }

    public virtual void OnTriggerExit(UnityEngine.Collider collider)
    {
        // Like the brake sensor, this clears on any matching exit, even if other matching
        // colliders are still inside.
        if ((collider.gameObject.tag == "Traffic") || (collider.gameObject.tag == "Untagged"))
        {
            oppoCar_Script.turnCheck_Collison = false;
        }
    }
}

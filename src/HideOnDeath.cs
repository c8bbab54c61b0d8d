/*
 * Hides the attached GUIText while the Car-tagged object's death flag is set and shows it
 * otherwise.
 */
using UnityEngine;
using System;

[Serializable]
public class HideOnDeath : MonoBehaviour
{
    public CarControl_MyScript carControlScript;

    public HideOnDeath()
    {
    }

    public virtual void Start()
    {
        // Font is 3 % of screen width, truncated.
        GetComponent<GUIText>().fontSize = (int) (Screen.width * 0.030f);
        findPlayerCarScript();
    }
    
    public virtual void findPlayerCarScript()
    {
        var carObject = GameObject.FindGameObjectWithTag("Car");
        if(carObject != null)
            carControlScript = (CarControl_MyScript) carObject.GetComponent("CarControl_MyScript");
    }

    public virtual void Update()
    {
        // Until a Car-tagged object exists, the lookup is retried every frame and the text's
        // visibility is left unchanged.
        if(carControlScript == null)
            {
                findPlayerCarScript();
            }

        else if(carControlScript.death) 
        {
            GetComponent<GUIText>().enabled = false;
        }

        else 
        {
            GetComponent<GUIText>().enabled = true;
        }
    }

    public void Main()
    {
    }
}

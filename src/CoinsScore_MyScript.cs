/*
 * Counts the coins collected in a run and shows them as "Coins: N" in this object's GUIText on
 * every frame. The text is hidden once the car script's death flag is set. Start finds the car by
 * its tag, caches its control script, sizes the font and resets the count. AddCointCount ignores
 * pickups after death and replays this object's audio clip for each coin. The static instance is
 * set in Start and cleared in OnDestroy.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Assests/Scripts/CoinsScore_MyScript")]
public class CoinsScore_MyScript : MonoBehaviour
{
    public CarControl_MyScript carControlScript;
    public static CoinsScore_MyScript instance;
    public int coins_count;
    public void AddCointCount()
    {
        if (carControlScript.death)
            return;
        coins_count += 1;
        if (GetComponent<AudioSource>().isPlaying)
            GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().Play();
    }

    public virtual void Start()
    {

        GameObject car = GameObject.FindGameObjectWithTag("Car");
        // Only logs; the next line still dereferences car and throws if no object has the "Car"
        // tag.
        if (car == null)
            Debug.LogError("No Game Object found with tag player");
        carControlScript = (CarControl_MyScript)car.GetComponent("CarControl_MyScript");

        // The font is 3% of the screen width, so a 1280-pixel-wide screen gives (int)38.4 = 38.
        GetComponent<GUIText>().fontSize = (int)((0.03f) * Screen.width);
        instance = this;
        coins_count = 0;
    }

    public virtual void Update()
    {
        if (carControlScript.death)
        {
            GetComponent<GUIText>().enabled = false;
        }
        else
        {
            GetComponent<GUIText>().enabled = true;
            GetComponent<GUIText>().text = "Coins: " + coins_count;
        }

    }

    public virtual void OnDestroy()
    {
        instance = null;
    }

}

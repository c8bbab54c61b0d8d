/*
 * After a 5-second delay and then every 10 seconds, this plays the storm clip through the assigned
 * audio source and starts a coroutine that flickers the assigned light.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PlayStromSound : MonoBehaviour
{
    public PlayStromSound()
    {
    }

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    public virtual void Start()
    {
        InvokeRepeating("playStormEffect", 5, 10);
    }

    public virtual void playStormEffect()
    {
        strom_sound.GetComponent<AudioSource>().PlayOneShot(strom_soundSFX);
        StartCoroutine(createLightEffect());
    }

    public virtual IEnumerator createLightEffect()
    {
        // The light steps through intensities 8, 4 and 5 at 0.1-second intervals, then goes dark,
        // so each flash lasts about 0.3 seconds.
        strom_light.intensity = 8;
        yield return new WaitForSeconds(0.1f);

        strom_light.intensity = 4;
        yield return new WaitForSeconds(0.1f);

        strom_light.intensity = 5;
        yield return new WaitForSeconds(0.1f);

        strom_light.intensity = 0;
    }

    public AudioSource strom_sound;
    public AudioClip strom_soundSFX;
    public Light strom_light;
}

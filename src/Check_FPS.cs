/*
 * Shows smoothed frames per second, 1 / smoothDeltaTime, every frame.
 */
using UnityEngine;

[System.Serializable]
public class Check_FPS : MonoBehaviour
{
	public virtual void Update () {
		GetComponent<GUIText>().text = 1.0f/Time.smoothDeltaTime+""; 
	}

}

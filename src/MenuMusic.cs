/*
 * At start, marks its game object to survive scene loads through DontDestroyOnLoad.
 */
using UnityEngine;

[System.Serializable]
public class MenuMusic : MonoBehaviour {

	public float currentMusicTime;

	void Start () {
		
		DontDestroyOnLoad(gameObject);
	}
}

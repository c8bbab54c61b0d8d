/*
 * Adds up frame time and destroys its own game object once the total reaches destroyAfter, on the
 * very first frame if destroyAfter is zero or less.
 */
using System;
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Scripts/Destroy Timer Script")]
public class DestroyTimerScript : MonoBehaviour
{
	public float destroyAfter;

	private float timer;

	public virtual void Update()
	{
		timer += Time.deltaTime;
		if (!(destroyAfter > timer))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}

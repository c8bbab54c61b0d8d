/*
 * Every frame resets the object's rotation to identity and pins its x position to positionx,
 * leaving y and z free to move.
 */
using System;
using UnityEngine;

[System.Serializable]
public class FixedRotation : MonoBehaviour
{
	public float positionx;

	public virtual void Update()
	{
		transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		Vector3 position = transform.position;
		position.x = positionx;
		transform.position = position;
	}

	public virtual void Main()
	{
	}
}

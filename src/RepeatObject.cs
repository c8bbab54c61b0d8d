/*
 * Leapfrogs this object forward along z. Each time the car passes axistoRepeat, the object jumps
 * ahead and the threshold rises.
 */
using System;
using UnityEngine;

[System.Serializable]
public class RepeatObject : MonoBehaviour
{
	public float destroyAfter;

	private float timer;

	public GameObject playerCar;

	private float objectSize;

	private int numOfObjects;

	public float axistoRepeat;

	public float caraxis;

	public RepeatObject()
	{
		destroyAfter = 10f;
		objectSize = 15f;
		numOfObjects = 10;
	}

	public virtual void Start()
	{
		axistoRepeat = 122.3798f;
		timer = 0f;
	}

	public virtual void Update()
	{
		caraxis = playerCar.transform.position.z;
		if (!(playerCar.transform.position.z <= axistoRepeat))
		{
			Vector3 position = transform.position;
			// The jump is 15 × 10 = 150 units. Meanwhile the threshold rises only 30, from
			// 122.3798 to 152.3798, and it moves at most once per frame.
			position.z += objectSize * numOfObjects;
			transform.position = position;
			axistoRepeat += 30f;
		}
	}

	public virtual void Main()
	{
	}
}

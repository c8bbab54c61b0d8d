using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Front trigger of a traffic car (a child of it). While another car (tag Traffic or Car) is inside
/// it, collisiondetected is true and oppositeCarSpeed holds that car's Rigidbody velocity, which
/// TrafficScript polls to brake and follow the car ahead; when it leaves, collisiondetected is false
/// again. The traffic car's own colliders are ignored.
/// </summary>
[System.Serializable]
public class TrafficCar_Brake : MonoBehaviour
{
	public bool collisiondetected;
	public Vector3 oppositeCarSpeed;
	List<GameObject> carsInside = new List<GameObject>();

	/// <summary>
	/// A pooled car comes back with an empty trigger: no exit is reported while it is switched off.
	/// </summary>
	public virtual void OnEnable()
	{
		carsInside.Clear();
		updateCollisionValues();
	}

	public virtual void OnTriggerEnter(Collider collider)
	{
		if (isOtherCar(collider) && !carsInside.Contains(collider.gameObject))
		{
			carsInside.Add(collider.gameObject);
		}
		updateCollisionValues();
	}

	public virtual void OnTriggerExit(Collider collider)
	{
		carsInside.Remove(collider.gameObject);
		updateCollisionValues();
	}

	public virtual void FixedUpdate()
	{
		updateCollisionValues();
	}

	public virtual void updateCollisionValues()
	{
		// A car switched off or destroyed while inside never reports its exit.
		for (int i = carsInside.Count - 1; i >= 0; i--)
		{
			if (carsInside[i] == null || !carsInside[i].activeInHierarchy)
			{
				carsInside.RemoveAt(i);
			}
		}
		collisiondetected = carsInside.Count > 0;
		oppositeCarSpeed = Vector3.zero;
		if (collisiondetected)
		{
			Rigidbody carBody = getRigidbody(carsInside[0].transform);
			if (carBody != null)
			{
				oppositeCarSpeed = carBody.velocity;
			}
		}
	}

	public virtual bool isOtherCar(Collider collider)
	{
		if (collider.gameObject.tag != "Traffic" && collider.gameObject.tag != "Car")
		{
			return false;
		}
		return getRoot(collider.transform) != getRoot(transform);
	}

	/// <summary>
	/// The Rigidbody sits on the collider's object or on one of its parents (the car), or nowhere.
	/// </summary>
	public virtual Rigidbody getRigidbody(Transform trans)
	{
		while (trans != null)
		{
			Rigidbody body = trans.gameObject.GetComponent<Rigidbody>();
			if (body != null)
			{
				return body;
			}
			trans = trans.parent;
		}
		return null;
	}

	public virtual Transform getRoot(Transform trans)
	{
		while (trans.parent != null)
		{
			trans = trans.parent;
		}
		return trans;
	}
}

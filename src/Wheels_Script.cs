/*
 * Moves a visual wheel every frame by casting a ray down from the collider's object over the
 * radius plus suspension distance. On a hit, the wheel is placed one radius above the ground
 * point; otherwise it sits at full suspension drop.
 */
using UnityEngine;

[System.Serializable]
public class Wheels_Script : MonoBehaviour {
	
	public Transform wheelTransform;
	
	WheelCollider wheelCollider;
	public float abc;
	
	public virtual void Start () {
		
		wheelCollider = (WheelCollider)gameObject.GetComponent(typeof(WheelCollider));
	}
	
	public virtual void Update () {
		
		WheelPosition();
	}
	
	public virtual void WheelPosition ()
	{
		RaycastHit hit;
		Vector3 wheelPosition;
		
		abc = wheelCollider.radius;
		if( Physics.Raycast(transform.position, -transform.up, out hit, wheelCollider.radius + wheelCollider.suspensionDistance) )
		{
			wheelPosition = hit.point + transform.up * wheelCollider.radius;
		}
		else
		{
			wheelPosition = transform.position - transform.up * wheelCollider.suspensionDistance;
		}
		
		wheelTransform.position = wheelPosition;
	}
	
}

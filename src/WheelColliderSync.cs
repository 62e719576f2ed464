/*
 * Keeps a wheel mesh in step with a WheelCollider on another object, spinning it by the collider's
 * rpm and moving it to the collider's wheel position each frame.
 */
using System;
using UnityEngine;
[Serializable]
public class WheelColliderSync : MonoBehaviour
{	
	private WheelCollider TyreWheelCollider=null;
	public GameObject TyreWheelColliderGameObject=null;
	public virtual void Start()
	{
		TyreWheelCollider = (WheelCollider)TyreWheelColliderGameObject.GetComponent(typeof(WheelCollider));
		
	}
	public virtual void Update ()
	{
		// rpm/60*360 gives degrees per second; at 120 rpm and a 0.02-second frame, the wheel turns
		// 14.4 degrees about its local x axis. The pose's rotation is discarded.
		transform.Rotate(TyreWheelCollider.rpm/60*360*Time.deltaTime,0,0);
		TyreWheelCollider.GetWorldPose(out Vector3 position, out _);
		transform.position = position;

	}
	public virtual void Main()
	{
	}
}

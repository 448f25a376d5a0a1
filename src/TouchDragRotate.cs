/*
 * Spins a rigidbody about the world y axis with a steady idle torque every frame, plus torque from
 * horizontal drag while a press that began on this object's collider is held. The collider is
 * switched off during that drag and back on at release.
 */
using UnityEngine;

public class TouchDragRotate : TouchHandler {
	
	protected Vector3 orignalPosition;
	protected bool isClicked = false;

	public Rigidbody targetRigidBody;
	private float idleRotation=-8f;
	
	// Update is called once per frame
	void Update () 
    {
		targetRigidBody.AddTorque(0,idleRotation*Time.deltaTime,0, ForceMode.Force);
	}
	
  
	
	protected override void OnTouchStart (Vector3 tapPositon, ScreenTouchType touchType)
	{
			// If the player clicked on this gameObject then act accordingly
			Ray tapRay = cam.ScreenPointToRay(tapPositon);
				RaycastHit hit;
				
				if (GetComponent<Collider>().Raycast(tapRay, out hit, 100000000f)) 
				{
					orignalPosition = transform.position;
					isClicked = true;
				    GetComponent<Collider>().enabled =false;
				}
	}
	
	protected override void OnTouchMoved (Vector3 tapPosition, Vector3 deltaMove, float duration, ScreenTouchType touchType)
	{
		if(isClicked)
		{
		// Dragging right (positive x) gives negative y torque, the same sign as the idle spin.
		targetRigidBody.AddTorque(0,deltaMove.x*-1f,0, ForceMode.Force);
		}
	}
	
	protected override void OnTouchEnd (Vector3 tapPosition, float duration, ScreenTouchType touchType)
	{
		if(isClicked)
		{
			isClicked = false;
			 GetComponent<Collider>().enabled =true;
		   }   
	}
}

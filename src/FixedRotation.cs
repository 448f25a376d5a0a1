/*
 * Keeps the object's world rotation at its Awake value by reapplying it after each frame's
 * updates.
 */
using UnityEngine;

public class FixedRotation : MonoBehaviour
{
	private Quaternion rotation;
	
	void Awake ()
	{
		rotation = transform.rotation;
	}
	
	void LateUpdate ()
	{
		transform.rotation = rotation;
	}
}

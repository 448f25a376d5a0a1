/*
 * Pressing the zoom control sets the shared flag Constants.ZoomControllerPressed for other code to
 * read.
 */
using UnityEngine;

public class ScopeZoomScript : MonoBehaviour
{
	public float lowZRot;
	public MouseLook look;
	public float topZRot = 60.0f;
	public float rotTol = 1.0f;

	void ButtonUp()
	{
	}

	void ButtonDown()
	{
		Constants.ZoomControllerPressed = true;
	}

	public void UpdateZoomLevel()
	{
	}

}

/*
 * Holds references to a height label and a distance label, and LateUpdate does nothing with them.
 */
using UnityEngine;

public class tmpCamControl : MonoBehaviour 
{
	public GameObject heightLabel;
	public GameObject distanceLabel;
	
	void LateUpdate () 
	{
	}
		
}

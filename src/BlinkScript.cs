/*
 * Flashes the attached object's renderer on and off at a fixed interval, after first dropping the
 * object to a height shared by all warning discs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BlinkScript : MonoBehaviour {
	public float BlinkTime;
	
	/// <summary>
	/// Static, so one value serves every instance; Start moves each object to this Y while keeping
	/// its X and Z.
	/// </summary>
	public static float WarningDiscHeight = -0.1f;
	
	void Start () {
		transform.position = new Vector3 (transform.position.x, WarningDiscHeight, transform.position.z);
	}
	
	void Update () {
	
	}
	
	void OnEnable()
	{
		StartCoroutine ("StartBlinking");
	}

	void OnDisable()
	{
	}

	IEnumerator StartBlinking()
	{
		while (true) {
			// BlinkTime is the time between toggles: with 0.5 the renderer switches every half
			// second, giving one full on-off cycle per second.
			yield return new WaitForSeconds (BlinkTime);
			
			GetComponent<Renderer>().enabled = !GetComponent<Renderer>().enabled;
		}
	
	}
}

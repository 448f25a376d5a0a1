/*
 * Moves the object along the WayPoints path with iTween. Each frame the path fraction grows by
 * deltaTime / flightTime and is clamped at 1, so the object reaches the end after flightTime
 * seconds and stays there.
 */
using UnityEngine;
using System.Collections;

public class F22Script : MonoBehaviour {

	public Transform[] WayPoints;
	public float flightTime = 5f;

	IEnumerator Start () {
		float percent = 0;
		while (true) {
			iTween.PutOnPath(gameObject, WayPoints, percent);
			percent = Mathf.Clamp01(percent + Time.deltaTime / flightTime);
			yield return null;
		}
	}
	void Update () {
	
	}
}

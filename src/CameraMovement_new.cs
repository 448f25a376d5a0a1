/*
 * Moves a camera object through waypoints once callFunction turns true. A coroutine waits one
 * second, then polls the flag every 0.1 s. For each point it runs a LeanTween move and an iTween
 * rotation of the same duration, then waits until reachPoint, the move's completion callback, sets
 * isPointReached.
 */
using UnityEngine;
using System.Collections;

public class CameraMovement_new : MonoBehaviour {


	public GameObject[] points;
	public GameObject CarCamera;
	private bool reachDestination;
	public bool callFunction;
	private bool isPointReached;
	// Use this for initialization
	void Start () {
	
		StartCoroutine(CameraMov());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void moveCamera(){
	}
	
	void reachPoint(){
		isPointReached =true;
	}
	
	void lookAtTarget(Vector3 targetAngle , float time , bool isLocal, GameObject mainObject ) {
		iTween.RotateTo (mainObject, iTween.Hash ("rotation", targetAngle, "time", time,"islocal",isLocal));
	}
	
	IEnumerator CameraMov(){
	
		yield return new WaitForSeconds(1);
		
		while (!callFunction) {
			
			yield return new WaitForSeconds(0.1f);
		}
		
		
		for (int i = 0; i < points.Length ; i++) {
			
			// Cleared before each leg so the wait loop below holds until this leg's tween
			// completes, not the previous one.
			isPointReached =false;
			float time = points[i].GetComponent<WayPoint>().waitTime;
			
			LeanTween.moveLocal(CarCamera ,points[i].transform.localPosition, time).setEase(LeanTweenType.linear).setOnComplete(reachPoint);
			lookAtTarget(points[i].transform.localEulerAngles , time , true , CarCamera);
			
			while (!isPointReached) {
				
				
				yield return new WaitForSeconds(0.1f);
			}
		}
	}
}

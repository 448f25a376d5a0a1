/*
 * Jitters a transform's local position at random while shake is positive, then restores the
 * position recorded when the component was enabled.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
	public Transform camTransform;	 
	/// <summary>
	/// Remaining shake, counted down by decreaseFactor per second; setting it above zero starts a
	/// shake.
	/// </summary>
	public float shake = 0f; 
	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1.0f;

	Vector3 originalPos;

	void Awake () {
		if (camTransform == null) 
		{
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}
	}
	
	void OnEnable () {
		originalPos = camTransform.localPosition;
	}
	
	void Update () { 

		if (shake > 0)
		{
			Vector2 offset = Random.insideUnitCircle;
			// The offset lies in X and Y only and is at most shakeAmount long.
			camTransform.localPosition = originalPos+ new Vector3(offset.x,offset.y,0) * shakeAmount;

			// For example, shake 0.5 with decreaseFactor 2 lasts a quarter second.
			shake -= Time.deltaTime * decreaseFactor;
		}
		else
		{
			shake = 0f;
			camTransform.localPosition = originalPos;
		}
	}
}

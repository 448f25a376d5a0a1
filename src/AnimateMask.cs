/*
 * Starts a looping LeanTween animation. Without a ScalingObject, it moves depthMask to
 * targetPosition with a random duration and delay, either ping-ponging or jumping back to the
 * start on each loop. With a ScalingObject, it ping-pongs that object's X scale.
 */
using UnityEngine;
using System.Collections;

public class AnimateMask : MonoBehaviour {

	public GameObject depthMask;
	public Vector3 targetPosition;
	public GameObject ScalingObject;
	public float shineAnimTime = 2f;
	private float delayTime;
	public bool IsPingPong;
	public float scaleX = 9f;
	public float scaleTime = 3f;
	
	// Use this for initialization
	void Start () {	
		if (ScalingObject == null)
		{
			// The integer overload of Random.Range excludes its upper bound, so the duration is 3
			// or 4 seconds and the delay is 4 to 7 seconds.
			shineAnimTime = Random.Range(3, 5);
			delayTime = Random.Range(4, 8);
			if (IsPingPong)
			{
				LeanTween.moveLocal(depthMask, targetPosition, shineAnimTime).setLoopPingPong().setEase(LeanTweenType.easeInOutExpo).setDelay(delayTime);
			}
			else
			{
				LeanTween.moveLocal(depthMask, targetPosition, shineAnimTime).setLoopClamp().setEase(LeanTweenType.easeInOutExpo).setDelay(delayTime);
			}
		}
		else
		{
			LeanTween.scaleX(ScalingObject,scaleX, scaleTime).setLoopPingPong().setEase(LeanTweenType.easeInOutExpo).setDelay(1f);
		}

	}
	
	// Update is called once per frame
	void Update () {
		StartCoroutine(randomizeValues());
	}
	
	IEnumerator randomizeValues()
	{
		yield return new WaitForSeconds(3f);
		shineAnimTime = Random.Range(3, 6);
		delayTime = Random.Range(4, 8);
	}
}

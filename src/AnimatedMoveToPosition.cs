/*
 * Tweens the object from where it sits at Awake to a local target each time it is enabled, either
 * once or ping-ponging, after a short delay. With shouldResetOnDisable, disabling puts the object
 * back at its starting position, so the next enable replays the same move.
 */
using UnityEngine;
using System.Collections;

public class AnimatedMoveToPosition : MonoBehaviour {
	public Vector3 positionTarget;
	/// <summary>
	/// Captured once in Awake, before any tween has moved the object.
	/// </summary>
	private Vector3 positionOrignal;
    public bool shouldResetOnDisable;
    public bool shouldLoop;
	public float time = 1;
	public float delay = 0.1f;
	public bool shouldAnimate = true;
	public iTween.EaseType easetype = iTween.EaseType.linear;
	// Use this for initialization
	
	void Awake(){
		positionOrignal = transform.localPosition;
	}
	void OnEnable () {
        if (shouldAnimate)
        {
            StartCoroutine(startAfterDelay());
        }
        else if (shouldResetOnDisable)
        {
            // When animation is off, the object snaps straight to the target instead of tweening
            // there.
            transform.localPosition = positionTarget;
        }
    }

    void OnDisable()
    {
        if (shouldResetOnDisable)
        {
            transform.localPosition = positionOrignal;
        }
    }
	
	IEnumerator startAfterDelay(){
		yield return new WaitForSeconds(delay);
        if (!shouldLoop)
        {
            iTween.MoveTo(gameObject, iTween.Hash("position", positionTarget, "time", time, "islocal", true, "easetype", easetype));
        }
        else
        {
            iTween.MoveTo(gameObject, iTween.Hash("position", positionTarget, "time", time, "islocal", true, "easetype", easetype, "looptype", iTween.LoopType.pingPong));
        }
	}
}

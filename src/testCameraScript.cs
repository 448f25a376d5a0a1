/*
 * Plays the CameraPathAnimator once startCameraBtn is set: after a first one-second wait, the
 * coroutine checks the flag every 0.1 seconds and then calls Play once. TestEvent logs a message
 * at error level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class testCameraScript : MonoBehaviour {

    public CameraPathAnimator animator;
    public bool startCameraBtn;

	// Use this for initialization
	void Start () {
        StartCoroutine(startCamera());
	}

    IEnumerator startCamera()
    {
        yield return new WaitForSeconds(1f);
        while (!startCameraBtn)
        {
            yield return new WaitForSeconds(0.1f);
        }
        animator.Play();
    }
    // Update is called once per frame
    void Update () {
		
	}

    void TestEvent()
    {
        Debug.LogError("Test Event");
    }
}

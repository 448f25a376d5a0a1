/*
 * Turns the object tagged CameraPivot about its vertical axis toward a target angle, one step per
 * frame, until its yaw is within one degree of that angle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraRotationScript : MonoBehaviour
{

    private bool lockBool;
    private bool lerpCoBool;
    public GameObject cam;

    void Start()
    {

    }

    void Update()
    {

    }
    private void Test()
    {
        Rotate(90f, 1f);
    }

    public void Rotate(float angle, float time)
    {
        lockBool = true;
        lerpCoBool = true;
        StartCoroutine(RotateCam(angle, time));

    }

    public IEnumerator RotateCam(float angle, float time)
    {


        if (lockBool)
        {
            cam = GameObject.FindGameObjectWithTag("CameraPivot");
            Vector3 RotationVector;

            while (lerpCoBool == true)
            {
                RotationVector = cam.transform.localEulerAngles;

                // LerpAngle takes the short way round, so going from 350 to 10 passes through 0.
                // Each frame covers the fraction time of the remaining gap, so a value of 0.5
                // halves it every step.
                RotationVector = new Vector3(RotationVector.x, Mathf.LerpAngle(RotationVector.y, angle, time), RotationVector.z);
                cam.transform.localEulerAngles = RotationVector;

                if (Mathf.Abs(Mathf.DeltaAngle(cam.transform.localEulerAngles.y, angle)) <= 1)
                {
                    lerpCoBool = false;

                }


                yield return new WaitForEndOfFrame();
            }
            // Setting this back to true lets the next Rotate call enter the loop again.
            lerpCoBool = true;
        }

        yield return null;
    }


}

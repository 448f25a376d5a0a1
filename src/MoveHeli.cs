/*
 * Plays a helicopter intro: LateUpdate circles the helicopter around origin, then flies it to a
 * point beside the player, after which HeliReached, Jump and onComplete run as a chain of
 * LeanTween callbacks and a coroutine. The last step activates the player, starts the level's
 * movement and destroys the helicopter.
 */
using UnityEngine;
using System.Collections;

public class MoveHeli : MonoBehaviour {

    public GameObject player, level,cam;
    private float angle = 190;
    private float rad;
    private float rotationAngle;
    private float angleStep;
    private float mpX, mpZ;
    public GameObject origin;
    private bool onceDone;

    void Start()
    {
        angleStep = 0.2f;
        onceDone = false;
    }
    void HeliReached()
    {
        LeanTween.moveLocalY(gameObject, 20, 0.3f);
        StartCoroutine("Jump");
    }

    IEnumerator Jump()
    {
        yield return new WaitForSeconds(1.5f);
        LeanTween.moveLocalY(cam, -15f, 3.5f).setOnComplete(onComplete).setEase(LeanTweenType.easeOutBack);
    }
    void onComplete()
    {
        player.gameObject.SetActive(true);
        level.gameObject.GetComponent<LevelSwitchHandler>().startMovement();
        Destroy(gameObject);
    }

    void LateUpdate()
    {
        // The orbit runs from 190 to 320 degrees at 0.2 degrees per frame, about 650 frames, on a
        // radius of 65 at height 25.
        if (angle < 320)
        {
            rad = angle * Mathf.Deg2Rad;

            mpX = (origin.transform.position.x + (65 * Mathf.Cos(rad)));
            mpZ = (origin.transform.position.z + (65 * Mathf.Sin(rad)));


            Vector3 pos = new Vector3(mpX, 25, mpZ);
            gameObject.transform.position = pos;

            angle += angleStep;

            // Facing is computed from the helicopter's world x and z, not from its offset to
            // origin.
            rotationAngle = Mathf.Atan2(transform.position.z, transform.position.x) * (180 / Mathf.PI);
            transform.localEulerAngles = new Vector3(0, -rotationAngle, 0);
        }
        else 
        {
            // onceDone keeps the flight tween from being started again on every later frame.
            if (!onceDone)
            {
                LeanTween.move(gameObject, new Vector3(player.gameObject.transform.position.x-5, 20, player.gameObject.transform.position.z), 3).setOnComplete(HeliReached);
                onceDone = true;
            }
        }
    
    
    }

}

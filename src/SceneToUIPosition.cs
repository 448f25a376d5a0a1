/*
 * Turns the object to face the main camera every frame and, when it is marked as a pointer, bobs
 * it up and down forever.
 */
using UnityEngine;

public class SceneToUIPosition : MonoBehaviour
{
    private Camera mainCam;
    [SerializeField]
    private bool isPointer = false;
    [SerializeField]
    private float magnitude = 5;

    void Start()
    {
        mainCam = Camera.main;

        if (isPointer)
        {
            // Ping-pongs local Y by magnitude over one second with a sine ease; with magnitude 5
            // it swings between y and y + 5.
            LeanTween.moveLocalY(gameObject, transform.localPosition.y + magnitude, 1).setEase(LeanTweenType.easeInOutSine).setLoopPingPong();
        }
        
    }

    void Update()
    {
        // Uses the camera cached once in Start.
        this.transform.LookAt(mainCam.transform);
    }
}

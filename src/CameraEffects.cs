/*
 * Shakes this transform by random XY offsets for a set time, and toggles the camera between a
 * zoomed field of view and the one read at Start.
 */
using UnityEngine;
using System.Collections;

public class CameraEffects : MonoBehaviour
{
    public Camera cam;
    public float shakeTime = 0.3f;
    public float shakeAmount = 0.3f;
    public float zoomedFieldOfView = 30f;

    float normalFieldOfView;
    bool isZoomed;
    float shake;

    void Start()
    {
        normalFieldOfView = cam.fieldOfView;
    }

    public void fireShakeCamera()
    {
        // A call during a running shake only refills the timer. This keeps one coroutine in
        // charge, so originalPos is never captured from an already shaken position.
        bool isShaking = shake > 0;
        shake = shakeTime;
        if (!isShaking)
        {
            StartCoroutine(shakeCamera());
        }
    }

    IEnumerator shakeCamera()
    {
        Vector3 originalPos = transform.localPosition;
        while (shake > 0)
        {
            Vector2 offset = Random.insideUnitCircle;
            transform.localPosition = originalPos + new Vector3(offset.x, offset.y, 0) * shakeAmount;
            shake -= Time.deltaTime;
            yield return null;
        }
        transform.localPosition = originalPos;
    }

    public void changeZoom()
    {
        isZoomed = !isZoomed;
        cam.fieldOfView = isZoomed ? zoomedFieldOfView : normalFieldOfView;
    }
}

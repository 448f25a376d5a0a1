/*
 * Turns this object to face the player-tagged object after the frame's other updates have moved
 * it.
 */
using UnityEngine;

public class CameraFollowExample : MonoBehaviour
{
    Transform target;

    void Start()
    {
        target = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).transform;
    }

    void LateUpdate()
    {
        transform.LookAt(target);
    }
}

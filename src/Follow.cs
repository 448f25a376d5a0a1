/*
 * Eases this object after the player-tagged object, keeping the offset measured at Start. It also
 * lets callers show one camera-type object and, optionally, one snowfall object by index.
 */
using UnityEngine;

public class Follow : MonoBehaviour
{
    public enum ObjecState
    {
        ENABLED,
        DISABLED
    }

    public ObjecState State;
    public float lerpFactor = 1.5f;
    public GameObject[] CamTypes;
    public GameObject[] SnowFall;

    Transform target;
    Vector3 offset;

    void Start()
    {
        target = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).transform;
        offset = transform.position - target.position;
    }

    void LateUpdate()
    {
        // Each frame it closes lerpFactor * deltaTime of the gap. With lerpFactor 1.5 at 60 fps,
        // that is 2.5% of the remaining distance per frame.
        transform.position = Vector3.Lerp(transform.position, target.position + offset, lerpFactor * Time.deltaTime);
    }

    public void EnableCambyType(int camType)
    {
        for (int i = 0; i < CamTypes.Length; i++)
        {
            CamTypes[i].SetActive(i == camType);
        }
    }

    public void DisableSnowFall(int camType, bool isSnowFall)
    {
        for (int i = 0; i < SnowFall.Length; i++)
        {
            // Only the entry at camType can be shown, and only when isSnowFall is true. False
            // hides every entry.
            SnowFall[i].SetActive(isSnowFall && i == camType);
        }
    }
}

/*
 * Holds only a wait time; it has no behaviour of its own.
 */
using UnityEngine;

public class WayPoint : MonoBehaviour
{
    public float waitTime;
}

/*
 * A door behaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class DoorOpenBehavior : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}

/*
 * Moves this object by movement units per second in its local space until isReachedToDestination
 * is set.
 */
using UnityEngine;

public class LadderUpDown : MonoBehaviour
{
    public Vector3 movement = Vector3.down;
    public bool isReachedToDestination;

    void Update()
    {
        if (!isReachedToDestination)
        {
            transform.Translate(movement * Time.deltaTime);
        }
    }
}

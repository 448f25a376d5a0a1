/*
 * RemoveHead deactivates this object rather than destroying it, so it can be reactivated later.
 */
using UnityEngine;

public class RemoveSkeletonHead : MonoBehaviour
{
    public void RemoveHead()
    {
        gameObject.SetActive(false);
    }
}

/*
 * Each LateUpdate places the parent at this object's world position minus its local offset.
 */
using UnityEngine;

public class temp_follow : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    void LateUpdate()
    {
        transform.parent.position = transform.position - transform.localPosition;
    }
}

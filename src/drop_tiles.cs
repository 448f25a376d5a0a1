/*
 * After a player tank first touches it, the tile waits drop_time, turns into a falling rigidbody
 * and is destroyed destroy_time later.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class drop_tiles : MonoBehaviour
{
    public float drop_time;
    public float destroy_time;

    bool is_dropping;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(Constants.TANK3D_TAG_PLAYER) && !is_dropping)
        {
            is_dropping = true;
            // Invoke finds dropTile by its name, so renaming the method stops the drop.
            Invoke("dropTile", drop_time);
        }
    }

    void dropTile()
    {
        Rigidbody body = GetComponent<Rigidbody>();
        body.isKinematic = false;
        body.useGravity = true;
        Destroy(gameObject, destroy_time);
    }
}

/*
 * Swings the object between -angle and +angle about its local X or Z axis, and hits a player tank
 * on each trigger entry.
 */
using UnityEngine;

public class pendulum_oscilation : MonoBehaviour
{
    public float angle;
    public float speed;
    public float damage_cost;
    public bool is_around_x_axis;

    Quaternion startRotation;

    void Start()
    {
        startRotation = transform.localRotation;
    }

    void Update()
    {
        // With speed 2, a full swing back and forth takes 2π / 2 ≈ 3.14 seconds.
        float swing = angle * Mathf.Sin(Time.time * speed);
        Vector3 axis = is_around_x_axis ? Vector3.right : Vector3.forward;
        transform.localRotation = startRotation * Quaternion.AngleAxis(swing, axis);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            other.gameObject.GetComponent<HealthController>().getHitWithDamage(damage_cost, 0, false);
        }
    }
}

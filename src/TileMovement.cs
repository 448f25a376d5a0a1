/*
 * Moves a floating tile to and fro along local X or Z from where it started.
 */
using UnityEngine;

public class TileMovement : MonoBehaviour
{
    public bool Xaxis;
    public float value;
    public bool is_floating;
    public bool is_misc;
    public float floating_speed;

    Vector3 startPosition;

    void Start()
    {
        startPosition = transform.localPosition;
    }

    void Update()
    {
        if (is_floating)
        {
            Vector3 axis = Xaxis ? Vector3.right : Vector3.forward;
            // With value 2 the offset runs from 0 to 2 and back; one cycle takes 2π /
            // floating_speed seconds.
            transform.localPosition = startPosition + axis * value * (1f - Mathf.Cos(Time.time * floating_speed)) / 2f;
        }
    }
}

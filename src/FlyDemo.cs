/*
 * Swings the object along local Z between -Height and +Height using cos(time / Speed); a larger
 * Speed means slower motion.
 */
using UnityEngine;

public class FlyDemo : MonoBehaviour
{
    public float Speed = 1f, Height = 1f;

    Transform t;
    float time = 0f;

    void Start()
    {
        t = transform;
    }

    void Update()
    {
        time += Time.deltaTime;

        var x = Mathf.Cos( time / Speed);
        t.localPosition = new Vector3(0,0, x * Height);
    }
}

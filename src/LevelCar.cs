/*
 * While rotateWheel is true, each wheel spins about its local X axis by speed degrees per frame,
 * so the spin rate follows the frame rate.
 */
using UnityEngine;

public class LevelCar : MonoBehaviour
{

    public GameObject[] wheel;
    public float speed = 2f;
    public bool rotateWheel = true;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (rotateWheel)
        {
            for (int i = 0; i < wheel.Length; i++)
            {
                wheel[i].transform.Rotate(Vector3.right * speed);
            }
        }
    }
}

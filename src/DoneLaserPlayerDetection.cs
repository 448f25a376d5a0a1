using UnityEngine;

public class DoneLaserPlayerDetection : MonoBehaviour {
    GameObject player;
    void Awake()
    {
    }

    void OnTriggerStay(Collider other)
    {
    }
}

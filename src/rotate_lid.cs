/*
 * Uses LeanTween to swing pivot around its Y axis to angle over time seconds when the
 * player-tagged collider enters the trigger, and turns it back to 0 over the same time when the
 * collider leaves.
 */
using UnityEngine;

public class rotate_lid : MonoBehaviour
{

    public GameObject pivot;
    public float angle, time;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            LeanTween.rotateY(pivot, angle, time);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            LeanTween.rotateY(pivot, 0, time);
        }
    }
}

/*
 * When the player enters this trigger, it activates every object in one list and deactivates every
 * object in the other. Activation runs first, so an object in both lists ends up inactive.
 */
using UnityEngine;

public class ObjectsOffOn : MonoBehaviour
{
    public GameObject[] onSteps;
    public GameObject[] offSteps;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            for (int i = 0; i < onSteps.Length; i++)
            {
                onSteps[i].SetActive(true);
            }
            for (int i = 0; i < offSteps.Length; i++)
            {
                offSteps[i].SetActive(false);
            }
        }
        
    }
}

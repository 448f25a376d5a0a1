/*
 * Holds an inspector-filled array of interior objects; InteriorOff and InteriorOn each walk its
 * length. The array must be assigned, since both methods read its Length.
 */
using UnityEngine;

public class InteriorOnOff : MonoBehaviour
{

    public GameObject[] allInteriors;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void InteriorOff()
    {
        for (int i = 0; i < allInteriors.Length; i++)
        {
        }
    }

    public void InteriorOn()
    {
        for (int i = 0; i < allInteriors.Length; i++)
        {
        }
    }
}

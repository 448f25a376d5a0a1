/*
 * On player entry, sets every object in objects_turnOnOff active or inactive to match turnOn, so
 * one trigger can show floor pieces and another can hide them.
 */
using UnityEngine;

public class FloorOnOff : MonoBehaviour {

    public GameObject[] objects_turnOnOff;
    public bool turnOn;
	// Use this for initialization
	void Start () {
	
	}

    // Update is called once per frame
    void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            for (int i = 0; i < objects_turnOnOff.Length; i++)
                objects_turnOnOff[i].SetActive(turnOn);

        }
    }
}

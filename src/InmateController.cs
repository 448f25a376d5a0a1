/*
 * Places a random number of inmates in the cells at start, or all of them in cinematic mode. Each
 * newly activated prisoner gets a random animation state and has its door frozen through its
 * Inmates component, which every entry must carry.
 */
using UnityEngine;
using System;

public class InmateController : MonoBehaviour {
    public GameObject[] prisoners;
    int enabledInmates;
    public bool isCinematics = false;
    

    // Use this for initialization
    void Start()
    {
        // The maximum is exclusive, so with 4 prisoners the count is 1 to 3.
        enabledInmates = UnityEngine.Random.Range(1, prisoners.Length);

        if (isCinematics)
        {
            enabledInmates = prisoners.Length;
        }

        int i = 0;
        int prisonerIndex = 0;
        // Only picks that were inactive are counted, so the loop ends with that many distinct
        // prisoners active.
        while (i < enabledInmates)
        {
            prisonerIndex = UnityEngine.Random.Range(0, prisoners.Length);
            if (!prisoners[prisonerIndex].activeInHierarchy)
            {
                prisoners[prisonerIndex].SetActive(true);
                // The inmate's own Start also calls setAnimation, so the state is rolled twice.
                prisoners[prisonerIndex].GetComponent<Inmates>().setAnimation();
                prisoners[prisonerIndex].GetComponent<Inmates>().lockDoor();

                i++;
            }
        }
    }

    // Update is called once per frame
    void Update () {
	
	}
}

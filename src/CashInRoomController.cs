/*
 * Activates a random subset of the assigned room objects once at start, or all of them in
 * cinematic mode.
 */
using UnityEngine;
using System;

public class CashInRoomController : MonoBehaviour {
    public GameObject[] cashinRoom;
    int enabledInmates;
    public bool isCinematics = false;


    // Use this for initialization
    void Start()
    {
        // Integer Random.Range excludes its maximum, so with 5 entries this gives 1 to 4 and never
        // every room.
        enabledInmates = UnityEngine.Random.Range(1, cashinRoom.Length);

        if (isCinematics)
        {
            // Cinematic scenes override the random count so that every room is shown.
            enabledInmates = cashinRoom.Length;
        }

        int i = 0;
        int r = 0;
        // Draws random indices and counts only rooms that were still inactive, so a repeated pick
        // is skipped rather than counted twice; the loop ends once that many distinct rooms are
        // active.
        while (i < enabledInmates)
        {
            r = UnityEngine.Random.Range(0, cashinRoom.Length);

            if (!cashinRoom[r].activeInHierarchy)
            {
                cashinRoom[r].SetActive(true);

                i++;
            }
        }
    }

    // Update is called once per frame
    void Update () {
	
	}
}

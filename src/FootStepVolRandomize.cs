/*
 * At startup, runs a coroutine that waits one frame and ends, leaving both foot audio sources
 * unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FootStepVolRandomize : MonoBehaviour
{
    public AudioSource rightFoot;
    public AudioSource leftFoot;

    void Start()
    {
        StartCoroutine(VolRandomize());
    }
    
    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator VolRandomize()
    {
        yield return null;
    }
}

/*
 * Every five seconds, picks a new emission rate and particle size for the snow system. A coroutine
 * starts a fresh copy of itself after each change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SnowFallRandomize : MonoBehaviour {

    /*===============================================================================================*/

    private float snowDelay;

    private float fogDelay;

    // public variables
    public ParticleSystem snow;
    public ParticleSystem fog;

    /*===============================================================================================*/

    // Use this for initialization
    void Start ()
    {
        StartCoroutine(RandomizeSnow());
    }
	
	// Update is called once per frame
	void Update ()
    {
    }

    /*===============================================================================================*/

    private IEnumerator RandomizeSnow()
    {
        // wait for 5 seconds
        yield return new WaitForSeconds(5.0f);

        // generate a random number between two numbers
        float rate = Random.Range(50, 71);
        // The Random.Range call above uses the int overload, so the rate is a whole number from 50
        // to 70. This float overload includes both ends, 0.05 to 0.20.
        float size = Random.Range(0.05f, 0.20f);

        // apply the random values to the snow particles
        snow.startSize = size;
        // startSize and emissionRate are the older ParticleSystem shortcuts, and a new start size
        // applies only to particles emitted afterwards.
        snow.emissionRate = rate;

        // call the coroutine again
        StartCoroutine(RandomizeSnow());
    }

    /// <summary>
    /// Runs on the same five-second cycle as the snow routine, but only sets the fog emission rate,
    /// to a whole number from 1 to 7.
    /// </summary>
    private IEnumerator RandomizeFog()
    {
        // wait for 5 seconds
        yield return new WaitForSeconds(5.0f);

        // generate a random number between two numbers
        float rate = Random.Range(1, 8);

        // apply the random value to the fog particles
        fog.emissionRate = rate;

        // call the coroutine again
        StartCoroutine(RandomizeFog());
    }

    /*===============================================================================================*/
}

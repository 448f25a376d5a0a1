/*
 * Pulses the attached Light's intensity after a short random start delay. A self-restarting
 * coroutine steps the intensity by 0.4 every 0.1 seconds, falling while FLAG is true and rising
 * while it is false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LightBlinking : MonoBehaviour {

    bool FLAG = true;
    private Light light;

	// Use this for initialization
	void Start () {
        light = transform.GetComponent<Light>();

        // The int overload excludes the maximum, so the delay is 1, 2 or 3 whole seconds, which
        // staggers several lights that use this script.
        float random = Random.Range(1, 4);

        Invoke("Delay", random);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Delay()
    {
        // Each pass ends by starting a new copy of the coroutine, so every call runs one endless
        // chain of steps.
        StartCoroutine(StartLightBlinking());
    }

    // Turns the light on and off, off and on...AKA Blinking
    public IEnumerator StartLightBlinking()
    {
        yield return new WaitForSeconds(0.1f);

        if (FLAG)
        {
            // Check the light intensity and make it dimmer
            this.light.intensity -= 0.4f;
        }
        else
        {
            // Check the light intensity and make it brighter
            this.light.intensity += 0.4f;
        }

        // if the light intensity is 0, set the Flag to false
        if (this.light.intensity == 0)
        {
            // the light intensity is 0
            this.FLAG = false;
        }
    
        // if the light intensity is equal or more than 2, set the Flag to true
        if (this.light.intensity >= 2)
        {
            // the light intensity is max
            this.FLAG = true;
        
            // wait for 0.3 second
            yield return new WaitForSeconds(0.3f);
        }
    
        // call the coroutine
        StartCoroutine(StartLightBlinking());
    }
}

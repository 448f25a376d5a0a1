/*
 * Drives an array of light objects at WaitValue-second intervals, either as a chase that lights
 * one at a time along the array or as a random flicker. The field i is the step counter that both
 * patterns read modulo the array length.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class XmasLightBlinking : MonoBehaviour {

    public GameObject[] Lights;
    public float WaitValue;
    public bool random;

    /// <summary>
    /// One entry a light; Start sizes it to Lights.
    /// </summary>
    private bool[] LightActive = new bool[11];
    
    
    private int randomRoll;
    private int i;

    private bool Switch = true;
	// Use this for initialization
	void Start () {
        LightActive = new bool[Lights.Length];
        for (i = 0; i < Lights.Length; i++)
        {
            LightActive[i] = false;
        }
        i = 0;

        if (random)
        { StartCoroutine(RandomLight()); }

        else { StartCoroutine(SequentialLight()); }

    }
	
	// Update is called once per frame
	void Update () {
        
	}

    public IEnumerator SequentialLight()
    {
        while (true)
        {
            Lights[i % Lights.Length].SetActive(true);
            // (i + n - 1) mod n is the previous index, wrapping around. With 4 lights at i = 0,
            // light 0 turns on and light 3 turns off.
            Lights[(i + (Lights.Length - 1)) % Lights.Length].SetActive(false);
            i++;

            yield return new WaitForSeconds(WaitValue);
        }
    }

    public IEnumerator RandomLight()
    {
        while (true)
        {
            randomRoll = Random.Range(0, 100);
            // Values 31 to 99 pass, about a 69% chance. Each light's flag flips on its own step,
            // so a light may turn on at every other visit and turns off at the next.
            if (randomRoll > 30 && !LightActive[i % Lights.Length])
            {
                Lights[i % Lights.Length].SetActive(true);
            }
            else
            {
                Lights[i % Lights.Length].SetActive(false);
            }
            LightActive[i % Lights.Length] = !LightActive[i % Lights.Length];

            i++;

            yield return new WaitForSeconds(WaitValue);
        }
    }

    public IEnumerator SwitchLights()
    {
        while (true)
        {
            Switch = !Switch;
            for (int j = 0; j < Lights.Length; j++)
            {
                Lights[j].SetActive(Switch);
            }
            yield return new WaitForSeconds(WaitValue);
        }
    }
    
}

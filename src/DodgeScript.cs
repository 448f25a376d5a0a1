/*
 * The start, per-frame and collision callbacks have empty bodies, so the component does nothing at
 * runtime.
 */
using UnityEngine;

public class DodgeScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	    
	}

    void OnCollisionEnter(Collision collision)
    {
    }
}

/*
 * Its start, per-frame and collision callbacks all have empty bodies, so the component has no
 * effect at runtime.
 */
using UnityEngine;

public class CCTVController : MonoBehaviour {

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

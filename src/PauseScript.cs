/*
 * Exposes OnHome, OnStore and OnContinue as public pause-menu handlers alongside empty Start and
 * Update hooks.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnHome()
    {

    }
    public void OnStore() {
    
    }
    public void OnContinue()
    {
    
    }


}

/*
 * Five seconds after Start, a delayed Invoke deactivates the assigned grandDaddy object once.
 */
using UnityEngine;

public class TestFPS : MonoBehaviour {
	public GameObject grandDaddy;
	// Use this for initialization
	void Start () {
		Invoke ("Delay", 5.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Delay()
	{
		grandDaddy.SetActive (false);
	}
}

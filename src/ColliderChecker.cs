using UnityEngine;

public class ColliderChecker : MonoBehaviour {

	public GameObject lvl2ColObject;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){

		if(other.CompareTag("CubetoCollide"))
		{
			lvl2ColObject.GetComponent<LadderUpDown>().isReachedToDestination = true;
		}
	}
}

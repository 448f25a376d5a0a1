/*
 * Has only empty start and update callbacks, so the component has no runtime effect.
 */
using UnityEngine;

public class computerunlock : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

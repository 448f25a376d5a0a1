/*
 * Has an empty Start and Update, so attaching it adds no behavior.
 */
using UnityEngine;

public class RotateGift : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        
	}
}

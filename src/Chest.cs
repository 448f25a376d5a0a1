/*
 * Empty marker component; Communicator locates it among the player's children as an attach point.
 */
using UnityEngine;

public class Chest : MonoBehaviour {

	void Start () {
	
	}
	void Update () {
	
	}
}

/*
 * Holds a reference to a gun object and has no behaviour of its own.
 */
using UnityEngine;

public class GunPickFromEnemy : MonoBehaviour {
	public GameObject gun;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

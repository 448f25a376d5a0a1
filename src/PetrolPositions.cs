/*
 * Exposes an inspector-assigned public array of Transforms and has no behaviour of its own.
 */
using UnityEngine;
public class PetrolPositions : MonoBehaviour {

	public Transform[]			 PetrolPositionsList;

	void Start () {

	}


	void Update () {
		
	}
}

/*
 * Holds one inspector flag, overrideMovement, and has no behaviour of its own.
 */
using UnityEngine;

public class EnterExitDoor : MonoBehaviour {

	public bool overrideMovement;
}

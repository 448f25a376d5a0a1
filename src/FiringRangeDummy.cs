/*
 * Declares a static callback field, not an event, so any code may assign or invoke it.
 */
using UnityEngine;

public class FiringRangeDummy : MonoBehaviour {

	public static System.Action OnDummyHit;
}

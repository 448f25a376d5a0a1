/*
 * Declares one static flag, MOVE_BUYER, which starts false.
 */
using UnityEngine;

public class PantDonkey : MonoBehaviour {

	public static bool MOVE_BUYER = false;
}

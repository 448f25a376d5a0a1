/*
 * Names the infantry animation states with fixed integer values starting at one.
 */
using UnityEngine;

public class ANIMSTATES {

	public enum Infantry {
		RUNNING = 1,
		FIRE = 2,
		DEATH = 3,
	}
}

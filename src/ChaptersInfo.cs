/*
 * Holds one inspector-set number, levelsToUnlock, and has no behaviour of its own.
 */
using UnityEngine;

public class ChaptersInfo : MonoBehaviour {

	public int levelsToUnlock;
}

/*
 * Declares a static parameterless OnGameOver event, which only this class can raise.
 */
using UnityEngine;

public class ExitBehavior : MonoBehaviour {

	public static event System.Action OnGameOver;
}

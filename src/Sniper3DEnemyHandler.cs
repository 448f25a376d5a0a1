/*
 * Each Awake overwrites the static Instance, so the last one awakened wins.
 */
using UnityEngine;

public class Sniper3DEnemyHandler : MonoBehaviour {

	public static Sniper3DEnemyHandler Instance;

	public int totalEnemies;

	void Awake()
	{
		Instance = this;
	}
}

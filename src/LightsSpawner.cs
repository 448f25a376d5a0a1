/*
 * Stores only an inspector light count, which the slider limits to 0–5.
 */
using UnityEngine;

public class LightsSpawner : MonoBehaviour 
{
	[Range(0,5)]
	public int LightNumber = 1;
}

/*
 * Holds static data shared by all readers; the component does nothing per frame.
 */
using UnityEngine;
using System.Collections.Generic;


public class GunsUnlockData : MonoBehaviour {


	public static int maxKeys = 10;
	/// <summary>
	/// Twelve keys, each mapped to 1, filled once when the type initializes.
	/// </summary>
	public static Dictionary<int, int> _GunsUnlockData = new Dictionary<int, int> {{1,1},{2,1},{3,1},{4,1},{13,1},{14,1},{15,1},{16,1},{26,1},{27,1},{28,1},{29,1}};
	
	void Start () {
	
	}
	
	
	void Update () {
	
	}
}

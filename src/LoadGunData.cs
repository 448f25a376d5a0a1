/*
 * Exposes a serialized list of GunData entries; Start and Update are empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadGunData : MonoBehaviour {

	public List<GunData> GunDataList;
	void Start () {
	}
	
	void Update () {
	
	}
}

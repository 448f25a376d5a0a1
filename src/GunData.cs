/*
 * Serializable stats for one gun, edited in the Unity inspector.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

[System.Serializable]
public class GunData  {
	/// <summary>
	/// Range only limits input in the inspector; code can still assign any value.
	/// </summary>
	[Range(1, 12)]
	public int id;
	public string name;
	[Range(1, 2)]
	public int currency;
	public int price;
	public bool isUnlocked;

	[Range(1, 350)]
	public int GunDamage;  
	[Range(1, 75)]
	public int GunStability;  
	[Range(1, 8)]
	public int GunClipSize;
	[Range(1, 15)]
	public float GunZoom;
	[Range(1, 2)]
	public float GunRateOfFire;

	/// <summary>
	/// These maxima repeat the upper Range bounds above and must change together with them.
	/// </summary>
	public int maxGunDamage  = 350;  
	public int maxGunStability  = 75;  
	public int maxGunClipSize = 8;
	public int maxGunZoom = 15;
	public int maxGunRateOfFire = 2;

}

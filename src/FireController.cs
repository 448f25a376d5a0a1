/*
 * Holds firing settings such as the shell prefab, spawn point, bullet speed, damage and ammo. Both
 * Delay and GunStraight set the shared Constants.isGunStraight flag to true.
 */
using UnityEngine;

public class FireController : MonoBehaviour {
	
	public GameObject smoke;
	public ConstantForce rocketConstant;

	public GameObject ignoreCollision;
 	public GameObject shell;
	public	GameObject shellPos;
 	public float bulletSpeed;
 	public float damage;
 	public float ammoCount;
  
 	private ConstantForce bulletPrefab;
 	private BulletController bullet;
	
	public bool OverrideDamage;
  
	float gunReload;
	public AudioSource firingSound;
	// Use this for initialization
  void Start () {
  }
  
   public void Delay(){
		Constants.isGunStraight = true;
	}

	public void GunStraight(){
		Constants.isGunStraight = true;
	}

  public void fireBullets()
	{			

	}



}

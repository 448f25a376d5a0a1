/*
 * The bullet is destroyed 3 seconds after Start or on its first collision, except collisions with
 * Rocket-tagged objects, which are ignored. Hitting an enemy-tagged object applies damage through
 * its HealthController and spawns the BloodSplat resource at the bullet's position.
 */
using UnityEngine;

public class BulletController : MonoBehaviour {

	public bool IsBullet;
	public float damage = 3;
	public GameObject explosionParticle;
	public float timeOut = 5;

	// Use this for initialization
	void Start () {
	
    Invoke ("DestroyBullet", 3);
	}
  
	void OnCollisionEnter(Collision target)
	{
		if (target.gameObject.CompareTag ("Rocket")) {
			return;
		}
		ContactPoint contact = target.contacts[0];
		Quaternion rot = Quaternion.FromToRotation (Vector3.up, contact.normal);
    
		if(target.gameObject.CompareTag(Constants.TANK3D_TAG_ENEMY))
		  {
			target.gameObject.GetComponent<HealthController> ().getHitWithDamage (damage, 1, true);
			GameObject bloodSplat = Instantiate ( Resources.Load ("BloodSplat") ,new Vector3(transform.position.x,transform.position.y,transform.position.z),Quaternion.identity) as GameObject;
		  }
	
		Destroy(gameObject);
	 }
  
  
  /// <summary>
  /// Stops the child particle emitter, sets the particle animator to destroy itself when finished,
  /// and detaches the children so they outlive the bullet.
  /// </summary>
  void KillObject() {
    ParticleEmitter pe = gameObject.GetComponentInChildren<ParticleEmitter>();
    if(pe != null)
    {
      pe.emit = false;
    }

    ParticleAnimator pa = gameObject.GetComponentInChildren<ParticleAnimator>();
    if (pa != null)
    {
      pa.autodestruct = true;
    }
    
    transform.DetachChildren();
    Destroy(gameObject);
  }
  
  void DestroyBullet() {
    Destroy(gameObject);
  }

}

/*
 * Applies weapon hits to objects that carry a HealthController. After the first frame it tells
 * physics to ignore collisions between this weapon's colliders and those on the self collider's
 * object; enableCollider repeats that while switching the colliders on, and disableCollider
 * switches them off. Trigger contacts with enemy-tagged objects deal hitDamage. Solid contacts
 * count only while canHit is set, and their effect depends on the side set by SetIsPlayer,
 * setEnemyAttack and SetIsDownAnim. A player hit also spawns blood, alerts the struck AI, can
 * alert every enemy, and starts the second music track.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WeaponCollisionCheck : MonoBehaviour {
	
	public float totalHitDamage = 10;

	public float hitDamage = 10;

	public Collider self;
	public bool canHit;

	public GameObject bloodSplat;
	private bool isPlayer;


    bool enemyAttack;
    bool isDownAnnim;
	
	/// <summary>
	/// Filled in Start; until then enableCollider turns colliders on without adding ignore pairs.
	/// </summary>
	private Collider[] SelfColliders;
	public bool soundLock = false;

	public void setEnemyAttack(bool attack){
		enemyAttack = attack;
	}
	
	IEnumerator Start(){
		
		// Pairing runs at the end of the first frame rather than immediately.
		yield return new WaitForEndOfFrame();

		if(self)
		{
			SelfColliders = self.GetComponents<Collider>();
			
			Collider[] collider = GetComponents<Collider>();
			
			foreach(Collider col in collider)
			{
				if(SelfColliders!=null)
				{
					foreach(Collider Self in SelfColliders)
					{
						// Each weapon collider is switched on first, because the ignore pair is
						// only added below when both colliders are enabled.
						col.enabled = true;
						
						if(Self.enabled && col.enabled)
							Physics.IgnoreCollision(col,Self);
					}
				}
			}
		}
	}
	
	public void enableCollider(){
		Collider[] collider = GetComponents<Collider>();
		
		foreach(Collider col in collider)
		{
			col.enabled = true;
			
			// SelfColliders stays null until Start has run with self assigned, so calls before
			// that skip the pairing.
			if(SelfColliders!=null)
			{
				foreach(Collider Self in SelfColliders)
				{
					col.enabled = true;
					
					if(Self.enabled && col.enabled)
						Physics.IgnoreCollision(col,Self);
				}
			}
		}
	}
	
	public void disableCollider(){
		Collider[] collider = GetComponents<Collider>();
		
		foreach(Collider col in collider)
		{
			// Disabled colliders raise no trigger or collision callbacks, so the weapon deals no
			// damage until enableCollider runs.
			col.enabled = false;
		}
	}

	void UnlockSound(){
		soundLock = false;
	}
	
	void OnTriggerEnter (Collider other){
        // Trigger hits ignore canHit and the side flags: any enemy-tagged object is struck for
        // hitDamage.
        if (other.CompareTag (Constants.TANK3D_TAG_ENEMY)) {
            HealthController heal = other.gameObject.GetComponent<HealthController>();
            heal.getHitWithDamage(hitDamage, 1, true);
        }
	}

	void OnCollisionEnter(Collision collision){
		
		// Solid collisions deal damage only while canHit is set.
		if(!canHit)
			return;

        HealthController heal = collision.gameObject.GetComponent<HealthController>();
        if (heal != null) {
            // The player's weapon damages anything with a HealthController and spawns a blood
            // effect at the first contact point, destroyed after one second.
            if (isPlayer) {
                GameObject blood = Instantiate(bloodSplat) as GameObject;
                Destroy(blood, 1);
                blood.transform.position = collision.contacts[0].point;
                heal.getHitWithDamage(hitDamage, 1, true);
                if (collision.gameObject.GetComponent<AIController>()) {
                    collision.gameObject.GetComponent<AIController>().isNeedToChase = true;
                    collision.gameObject.GetComponent<AIController>().isAlert = true;
                    
                    // Hitting a prisoner AI sets every enemy-tagged object to alert and chasing.
                    if(collision.gameObject.GetComponent<AIController> ().is_prisoner)
                    {
                        GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
                        foreach (GameObject Obj in enemies)
                        {
                            Obj.GetComponent<AIController>().isAlert = true;
                            Obj.GetComponent<AIController>().isNeedToChase = true;
                        }
                    }
                    // Starts the second background track unless it is already playing.
                    BgMusic2Enabler(true);
                }
            } else {
                // On the enemy side the player takes damage only while enemyAttack is set; a
                // player-tagged target never reaches the down-animation branch, and the family
                // check runs only when neither earlier branch applies.
                if (collision.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER)) {
					if(enemyAttack)
                    	heal.getHitWithDamage(hitDamage, 1, true);
                } else if(isDownAnnim){
					heal.getHitWithDamage(hitDamage, 1, true);
                } else if (collision.gameObject.tag.Equals(Constants.TANK3D_TAG_FAMILY)) {
                    // A family-tagged hit sets a shared static flag instead of dealing damage.
                    Constants.family_die = true;
                }
            }
        }
	}
	void OnCollisionExit(Collision collision){
	}
	public void SetIsPlayer(bool isP){
		isPlayer = isP;
	}
	public void SetIsDownAnim(bool isDown){
		isDownAnnim = isDown;
	}
	
	/// <summary>
	/// Looks up the BgMusic2-tagged object on each call; true plays it only if it is silent, so it
	/// does not restart, while false stops it outright.
	/// </summary>
	public void BgMusic2Enabler(bool enable)
	{
		if(enable)
        {
			GameObject musicObj = GameObject.FindGameObjectWithTag ("BgMusic2");
			if(musicObj!=null)
            {
				if(!musicObj.GetComponent<AudioSource> ().isPlaying)
					musicObj.GetComponent<AudioSource> ().Play ();
			}
		}
        else
        {
			GameObject musicObj = GameObject.FindGameObjectWithTag ("BgMusic2");
			if(musicObj!=null){
				musicObj.GetComponent<AudioSource> ().Stop ();
			}
		}
	}
}

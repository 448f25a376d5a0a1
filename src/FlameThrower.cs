/*
 * Switches the flame particles on or off on request, and drains health from enemy-tagged objects
 * that physically collide with this object.
 */
using UnityEngine;

public class FlameThrower : MonoBehaviour {
    public ParticleSystem Flame;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Fire(bool trigger) {
		if(trigger) {
			Flame.enableEmission = true;
		}else{
			Flame.enableEmission = false;
		}
	}
    
	void OnCollisionEnter(Collision collision) { //All physics colliders come with this built in function.
        HealthController healthControl = collision.collider.GetComponent<HealthController>();
        if(healthControl && healthControl.CompareTag(Constants.TANK3D_TAG_ENEMY)) {
            // Runs once per new contact, not for as long as the objects touch, so each hit removes
            // only one time-step of damage, e.g. 0.02 with a 0.02 s step.
            healthControl.health -= (1f * Time.deltaTime);
        }
    }
}

using UnityEngine;


public class EnemyShooting : MonoBehaviour {

    public int damagePerShot = 20;                  // The damage inflicted by each bullet.
    public float timeBetweenBullets = 0.15f;        // The time between each shot.
    public float range = 100f;                      // The distance the gun can fire.

    public GameObject GunPos;
    
    float timer;                                    // A timer to determine when to fire.
    Ray shootRay;                                   // A ray from the gun end forwards.
    RaycastHit shootHit;                            // A raycast hit to get information about what was hit.
    int shootableMask;                              // A layer mask so the raycast only hits things on the shootable layer.
    ParticleSystem gunParticles;                    // Reference to the particle system.
    AudioSource gunAudio;                           // Reference to the audio source.
    Light gunLight;                                 // Reference to the light component.
    float effectsDisplayTime = 0.2f;                // The proportion of the timeBetweenBullets that the effects will display for.
    Vector3 targetdir;

    //---------------------init---------------------
    void Awake() {
        shootableMask = LayerMask.GetMask(new string[] { Constants.TANK3D_TAG_PLAYER });
        targetdir = transform.forward;
        gunParticles = GetComponent<ParticleSystem>();
        gunAudio = GameObject.FindGameObjectWithTag("EnemyFireSound").GetComponent<AudioSource>();
        gunLight = GetComponent<Light>();
    }


    //---------------------update---------------------
    void Update() {
        timer += Time.deltaTime;

        if (Input.GetAxisRaw("Mouse X") != 0 || Input.GetAxisRaw("Mouse Y") != 0) {

            if (timer >= timeBetweenBullets)
            {
                Shoot();

            }
        }
        
        if( timer >= timeBetweenBullets * effectsDisplayTime )
        {
            // ... disable the effects.
            DisableEffects();
        }

    }

    public void DisableEffects() {
        gunLight.enabled = false;
    }




    public void Shoot(float damage = 20) {
        timer = 0f;
        gunAudio.Play(); 
        gunParticles.Stop();
        gunParticles.Play();
        shootRay.origin = transform.position;
        shootRay.direction = transform.parent.forward;


        RaycastHit hit;


        if (Physics.Raycast(GunPos.transform.position, GunPos.transform.forward, out hit, 60)) {
            // Damage the player if it was hit.
            if (hit.collider.gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER)) {
                hit.collider.gameObject.GetComponent<HealthController>().getHitWithDamage(damage, 1, true);
            }
        }

    }







}

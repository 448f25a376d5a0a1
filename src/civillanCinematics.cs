/*
 * Controls a companion who idles for 18 seconds, then follows a target with a NavMesh agent. It
 * switches between idle and walk states by distance and turns smoothly to face the target. Enemy
 * weapon triggers cost one health each, and once health is used up they play the death sounds and
 * end the game through the HUD. An escape checkpoint retargets it to the safe area and reports the
 * level complete, and an assigned health bar is rescaled from health every frame.
 */
using UnityEngine;

public class civillanCinematics : MonoBehaviour {

    public AudioClip hitSound;
    public AudioClip DeathSound;
    public NavMeshAgent self;
    public bool isEscapeLevel;
    public bool isKeyLevel;
    
    bool checkPointReached;
    public GameObject target;
    public Animator anim;

    public GameObject safeArea;
    bool firsttime = true;

    // cashinlevel
    private bool killed = true;
    public float health;
    /// <summary>
    /// Fixed reference for the bar: health 7.5 gives an x scale of 0.5, and starting health above
    /// 15 makes the bar longer than full.
    /// </summary>
    float totalHealth = 15f;
    public GameObject healthBar;
    public bool ismovingPartnerLevel = false;
    public bool startedFollowing = false;

    // Use this for initialization
    void Start ()
    {
        self.enabled = true;
        anim.SetInteger("State", 0);

        // Following begins only after this 18-second delay; until then State stays 0.
        Invoke("EnableFollowing", 18f);
    }
	
	// Update is called once per frame
	void Update ()
    {       
        // Keeps the rigidbody awake every frame so it does not fall asleep while standing still.
        GetComponent<Rigidbody>().WakeUp();
        if (startedFollowing == true && killed == true)
        {
            self.enabled = true;

            // Turn-speed factor for the Slerp below.
            float step = 2f;
            if (self.enabled == true)
            {
                self.destination = target.transform.position;              
            }

            // Within 2 units of the destination the state is 0, and farther away it is 1.
            if (self.remainingDistance <= 2f)
            {
                anim.SetInteger("State", 0);

                 if (safeArea == target && firsttime == true)
                {
                }
            }
            else
            {
                anim.SetInteger("State", 1);
            }

            // Slerping by deltaTime times 2 covers part of the remaining angle each frame, so the
            // turn eases in instead of snapping.
            Quaternion rotation = Quaternion.LookRotation(target.transform.position - gameObject.transform.position);
            gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, rotation, Time.deltaTime * step);
        }

        if (healthBar != null)
        {
            healthBar.transform.localScale = new Vector3(health / totalHealth, 1, 1);
            // At exactly zero, y and z are flattened too so the bar disappears; health falls in
            // steps of 1, so a whole-number start reaches 0 exactly.
            if (health == 0)
            {
                healthBar.transform.localScale = new Vector3(health / totalHealth, 0, 0);
            }
        }
    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == Constants.TANK3D_TAG_ENEMY_WEAPON)
        {
            // Health is checked before it is reduced, so the hit that brings it to 0 only wounds:
            // with health 3, three hits reach 0 and the fourth runs the death sequence.
            if (health <= 0)
            {
                if (killed == true)
                {
                    playSound(hitSound);
                    playSound(DeathSound);

                    killed = false;
                    // State 2 is set along with the death sound, and then the HUD is told the game
                    // is over.
                    anim.SetInteger("State", 2);

                    GameObject.FindGameObjectWithTag("Hud")
                              .GetComponent<HudScript_old>().gameOver();
                    ismovingPartnerLevel = false;
                    self.enabled = false;
                }
            }
            else
            {
                playSound(hitSound);
                anim.SetBool("GotHit", true);
                health--;
                self.enabled = true;
            }
        }

        if (collision.gameObject.tag == Constants.TANK3D_TAG_ESCAPE_CHECKPOINT)
        {
            reachSafeArea();
        }
    }

    public void reachSafeArea()
    {
        checkPointReached = true;
        // Retargeting makes Update walk the character to the safe area, while the HUD is told the
        // level is complete straight away rather than on arrival.
        target = safeArea;
        GameObject.FindGameObjectWithTag("Hud")
                    .GetComponent<HudScript_old>().lvlComplete(true);
    }

    void playSound(AudioClip sound)
    {
        // Needs an AudioSource on this object; PlayOneShot lets the hit and death sounds overlap.
        GetComponent<AudioSource>().PlayOneShot(sound);
    }

    public void EnableFollowing()
    {
        // Called by the Invoke in Start, and it can also be called directly to start following
        // sooner.
        startedFollowing = true;
    }
}

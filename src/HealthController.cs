/*
 * Tracks a character's health and reacts to damage. getHitWithDamage subtracts damage, clamps it
 * at zero and shrinks the health bar, then branches on the object's tag: players get sounds, a hit
 * animation and a HUD update, while enemies alert their AI, play hit reactions and, on death, run
 * a chain of effects, drops, sounds and the onDeath callback. Start must run before any damage,
 * because it records totalHealth, which the bar ratio uses, and caches the HUD, cash prefab and
 * EnemiesType. Delayed steps run through coroutines and through Invoke by method name, so renaming
 * an invoked method stops it from being called. ReBirth brings a relive enemy back to a live
 * state.
 */
using UnityEngine;
using System.Collections;

public class HealthController : MonoBehaviour 
{
	public enum ObjectType
	{
        ENEMY,
        FURNITURE,
        PLAYER
	}

	/// <summary>
	/// No-op defaults that give onDeath and onHit a target until another script assigns its own
	/// handler.
	/// </summary>
	static void IgnoreDeath(GameObject GO, bool isRebirth)
	{

	}

    static void IgnoreHit(GameObject GO)
    {

    }

    /// <summary>
    /// onDeath receives the dying object and is_relive_enemy; onHit receives the object on each
    /// enemy hit that it survives.
    /// </summary>
    public System.Action<GameObject, bool> onDeath = IgnoreDeath;
    public System.Action<GameObject> onHit = IgnoreHit;

	public ObjectType characterType;

	public GameObject deathStars;
	private EnemiesType enemiesType;
	public RemoveSkeletonHead skeletonHead;
	public GameObject mummyMesh;
	public bool is_relive_enemy;
	public SkinnedMeshRenderer enemyRenderer;
	public GameObject HolyEffect;
	public Material playerMaterial;
	public Texture PlayerTargetedTexture;
	public Texture CivilianTexture;
	public Material EnemyMaterial;
	public bool isTextureChangingEnemy;
	public superMoveFollow superfollow;
	public bool is_superMoveEnemy;
	public GameObject redHealthBar;
	public bool isWazir;
	private bool FirstTimeWazirTransformation = true;

	public Bonus.BonusType dropType;
	public int dropValue;
	public float dropIncPerc = 10.0f;
	public GameObject gun;
	public AudioSource zombieSoundChange;
	private bool isHitSound;
	/// <summary>
	/// Static, so it is shared by every HealthController: a stab from any object sets it, and any
	/// enemy's death clears it.
	/// </summary>
	static bool isStabbed;
	private float TimeToReclaim = 5;
	public BloodSplatterStickMan BloodSplatter;

	
	private int hits;
	public AudioClip hitSound;
	public AudioClip DeathSound;
	public AudioClip attackSound;
	public AudioClip attackSound2;
	public AudioClip hitVoice;
	public AudioClip strangleSound;
	public AudioClip stabSound;
	public AudioClip sword_clash;
	public AudioClip footsteps;
	public AudioClip snowWalk;


	/// <summary>
	/// The inspector value acts as the maximum, because Start copies it into totalHealth, so health
	/// / totalHealth runs from 1 down to 0.
	/// </summary>
	public float health = 100.0f;
	private float totalHealth;

	public float TotalHealth
	{
		get { return totalHealth; }
	}
	

	private void superMoveEnemyCheck() {
		if (is_superMoveEnemy) {
			if ((Constants.Selected_Level == Constants.superMoveTutorial && PreferenceManager.getSuperMovetutorial () == 1) || (Constants.Selected_Level == Constants.MagicMoveTutoral && PreferenceManager.getMagicMovetutorial () != 1)) {
				this.gameObject.SetActive (false);
			} else {
				gameObject.transform.FindChild ("sightviewSprite").gameObject.SetActive (false);
				gameObject.GetComponent<NavMeshAgent> ().enabled = false;
				gameObject.GetComponent<AIController> ().is_tutorial = true;
			}
		}
	}

	// Use this for initialization
	void Start () 
	{
		// HUD and cashCollect are cached for displayCriticalShot, which runs later on a kill.
		HUD = GameObject.FindGameObjectWithTag ("Hud");
		cashCollect = GameObject.FindGameObjectWithTag("cash");
		is_first_hit_flow = false;
		hit_count = 0;
		// the total health of this object
		totalHealth = health; 
		// The int overload of Random.Range excludes its upper bound, so this picks 0 or 1 and
		// swaps in the second attack clip about half the time.
		if ((attackSound2 != null)&&(Random.Range(0,2) == 0)) {
			attackSound = attackSound2;
		}
		enemiesType = this.GetComponent<EnemiesType> ();
	}
	
    public void PlayPlayerGetHitSound()
    {
        playerGetHit.Play();
    }

	public bool canGiveBonus;
	public GameObject healthBar;
	public int DeathType;
	/// <summary>
	/// Counts hits that land while Constants.is_attacking is true, at most one per attack, because
	/// is_first_hit_flow blocks further counting until Update sees the attack end.
	/// </summary>
	int hit_count = 0;
	GameObject HUD;
	bool is_first_hit_flow = false;
	GameObject cashCollect;

    public bool enemyDie = false;
    
    public float fireDamage = 100f;
    public float continuesDamage = 1f;
    public bool startFire;
    public bool isInFire;
    public GameObject zombieOnFire;
	public bool noEffect;

	public bool freezeMe;
    public AudioSource playerGetHit; 
    void Update()
    {
        // Re-arms the per-attack hit counting once the shared attack flag drops.
        if (!Constants.is_attacking && is_first_hit_flow)
        {
            is_first_hit_flow = false;
        }
    }

    /// <summary>
    /// Uses fireDamage while isInFire is set and continuesDamage otherwise, always with death type
    /// 0 and sound on; with the defaults, one call in fire removes 100, the whole default health.
    /// </summary>
    public void isInFireDamage()
    {
        if (!isInFire)
        {

            getHitWithDamage(continuesDamage, 0, true);
        }
        else
        {
            getHitWithDamage(fireDamage, 0, true);
        }
    }

    void DelayHitSound()
	{
		isHitSound = false;
	}
	
	/// <summary>
	/// Wakes every object tagged as an enemy: attacking types stop waiting, get runThreshold 100
	/// and go to idle, and all others fire CryForHelp. Each tagged object needs an AIController and
	/// an Animator.
	/// </summary>
	void alertAllEnemies()
	{
		GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
		foreach (GameObject enemy in enemies) {
			AIController script = enemy.GetComponent<AIController>();
			if(script.isAttackingEnemy)
			{
				script.WaitForAttack = false;
				script.runThreshold = 100;
				enemy.GetComponent<Animator>().SetTrigger("GoToIdle");
			}
			else
			{
				enemy.GetComponent<Animator>().SetTrigger("CryForHelp");
			}
		}
	}


	
	/// <summary>
	/// While noEffect or freezeMe is set, no damage applies; with noEffect the enemy is still
	/// alerted by the final branch. DeathT is stored before the health check, and an object already
	/// at 0 ignores further hits, so the death sequence runs once.
	/// </summary>
	public void getHitWithDamage(float damage,int DeathT, bool sound)
	{
		if (!noEffect && !freezeMe) {
			DeathType = DeathT;
			if (health <= 0) {
				return;
			}
		
			// Example: health 30 and damage 50 give -20, which is clamped to 0; the colliders on
			// the object and its children are then disabled so it stops receiving hits.
			health -= damage;
			if (health <= 0) {
				health = 0;
            if (redHealthBar)
            {
					redHealthBar.SetActive (false);
				}
				Collider[] colliders = this.gameObject.GetComponents<Collider> ();
				foreach (Collider col in colliders) {
					col.enabled = false;
				}

				BoxCollider[] bcolliders = this.gameObject.GetComponentsInChildren<BoxCollider> ();
				foreach (BoxCollider col in bcolliders) {
					col.enabled = false;
				}
			}
		
			if (healthBar != null) {
				// Scales the bar's x by the remaining fraction, so 25 of 100 gives 0.25; at zero
				// the bar also collapses on y and z.
				healthBar.transform.localScale = new Vector3 (health / totalHealth, healthBar.transform.localScale.y, healthBar.transform.localScale.z);
				if (health == 0) {
					healthBar.transform.localScale = new Vector3 (health / totalHealth, 0, 0);
                if (redHealthBar)
                {
						redHealthBar.SetActive (false);
					}
				}
			}
		
			// A survived hit plays hitSound when sound is true, or else the Scream-tagged source
			// if it isn't already playing, and sets GotHits, which DisableHit clears 0.1 s later.
			// A lethal hit plays the hit and death clips, marks the controller dead and sets
			// animator State to 2. The HUD is told in both cases.
			if (this.gameObject.CompareTag (Constants.TANK3D_TAG_PLAYER)) {
				if (health > 0) {
					if (sound) {
						playSound (hitSound, 0.9f);
					} else {
						GameObject scream_sound = GameObject.FindGameObjectWithTag ("Scream");
						if (scream_sound != null) {
							if (!scream_sound.GetComponent<AudioSource> ().isPlaying) {
								scream_sound.GetComponent<AudioSource> ().Play ();
							}
						}
					}
					this.gameObject.GetComponentInChildren<Animator> ().SetBool ("GotHits", true);
					Invoke ("DisableHit", 0.1f);
				} else {
					playSound (hitSound, 0.9f);
					playSound (DeathSound, 0.9f);
					this.gameObject.GetComponentInChildren<Controller3DExample> ().isDead = true;
					this.gameObject.GetComponentInChildren<Animator> ().SetBool ("Attacking", false);
					this.gameObject.GetComponentInChildren<Animator> ().applyRootMotion = true;
					this.gameObject.GetComponentInChildren<Animator> ().SetInteger ("State", 2);
				}
				FindObjectOfType<HudScript> ().onPlayerHit (health, totalHealth);
			}
            
			if (this.gameObject.CompareTag (Constants.TANK3D_TAG_ENEMY)) {

				if ((Constants.is_attacking) && (!is_first_hit_flow)) {
					is_first_hit_flow = true;
					hit_count++;
				}
			
				// Needs an object named Tutorial that carries tutorialScripts; any enemy hit hides
				// its blackScreen.
				if (GameObject.Find ("Tutorial").GetComponent<tutorialScripts> ().blackScreen) {
					GameObject.Find ("Tutorial").GetComponent<tutorialScripts> ().blackScreen.SetActive (false);
				}
				AIController script = this.gameObject.GetComponent<AIController> ();
				// Only an enemy still waiting to attack reacts here: alertAll wakes every enemy,
				// an attacking type stops waiting and idles, and any other type cries for help.
				if (script && script.WaitForAttack) {
					if (script.alertAll) {
						alertAllEnemies ();
					} else if (script.isAttackingEnemy) {
						script.runThreshold = 100;
						script.WaitForAttack = false;
						this.gameObject.GetComponentInChildren<Animator> ().SetTrigger ("GoToIdle");
					} else {
						this.gameObject.GetComponentInChildren<Animator> ().SetTrigger ("CryForHelp");
					}
				}
			
				// Civilians aren't switched into chase; animals that fear humans turn to attack
				// instead of fleeing.
				if (script && !this.gameObject.GetComponent<EnemiesType> ().isCivilian) {
					script.isAlert = true;
					script.isNeedToChase = true;
				
					if (script.isHumanFearingAnimal) {
						script.isattackedByHuman = true;
						script.shouldattack = true;
						script.isRunningAway = false;
					}
				}
			
				this.gameObject.GetComponent<AudioSource> ().Play ();
			
			
				// The Wazir transformation fires once, on the first hit that leaves health at 10
				// or below. That hit skips onHit and the hit animation, but if health reached 0
				// the death steps below still run.
				if (health <= 10 && isWazir && FirstTimeWazirTransformation) {
					FirstTimeWazirTransformation = false;
					StartCoroutine (FindObjectOfType<KillBonusManager> ().WazirTransformation (this.gameObject));
				} else if (health > 0) {
					if (onHit != null)
						onHit (gameObject);
			
					// isHitSound limits the hit voice to once per 0.3 s, the delay after which
					// DelayHitSound clears it.
					if (!isHitSound) {   // if the flag is false then play the sound
						isHitSound = true;
						playSound (hitVoice, 0.9f);
						Invoke ("DelayHitSound", 0.3f);
					}
					StartCoroutine (playHitAnimation ());
				}
            
				if (health <= 0) {
					Invoke("ShowDeathStars",1f);
				
				
					if (this.GetComponent<EnemiesType> ().isMummy) {
						ExplodeMesh ();
					}
				
					if (isTextureChangingEnemy) {
						ChangeClothesDance ();
						Invoke ("ChangeClothes", 3f);
					}
				
					AIController aiController = this.gameObject.GetComponent<AIController> ();
					if ((aiController != null) && (!aiController.enemyAlert)) {
						// The product is cast to int before the integer division, so fractions are
						// dropped. dropValue 50 with 10% gives 500 / 100 = 5, for 55, while
						// dropValue 5 gives 50 / 100 = 0 and no increase.
						dropValue = dropValue + (int)(dropIncPerc * dropValue) / 100;
					}
				
				
					// Delay detaches the gun after 2 s and enables its box collider.
					Invoke ("Delay", 2f);
					if (is_superMoveEnemy) {
						superMoveFollow superScript = this.gameObject.GetComponent<superMoveFollow> ();
						if (superScript) {
							superScript.alive = false;
						}
					}


				
					// Only non-relive enemies lose their NavMeshAgent and switch to root motion;
					// relive enemies keep the agent so that ReBirth can enable it again.
					if (!is_relive_enemy) {
						this.gameObject.GetComponent<NavMeshAgent> ().baseOffset = 0;
						Destroy (this.gameObject.GetComponent<NavMeshAgent> ());
						if (BloodSplatter != null) {
							BloodSplatter.gameObject.SetActive (true);
						}
						this.gameObject.GetComponentInChildren<Animator>().applyRootMotion=true;
						GetComponent<AttackAnimationEventReciever>().disableWeaponObject(); 
					}
					if (isStabbed) {
						isStabbed = false;
					}
				
					if (!isHitSound) {   // if the flag is false then play the sound
						isHitSound = true;
						playSound (hitVoice, 0.9f);
						Invoke ("DelayHitSound", 0.3f);
					}
				
					enemyDie = true;
					Invoke ("PlayEnemyDeathSound", 0f);

					if (!is_relive_enemy) {
						this.gameObject.transform.FindChild ("Sky001").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("tutorialCollider").gameObject.SetActive (false);
					}
					if(Constants.Selected_Level == Constants.gunTutorial)
					{
						Constants.pickGun++;
					}
					DelayedDestroy ();
					// A kill made when exactly one attack-hit was counted shows the critical-shot
					// reward.
					if (hit_count == 1){
						StartCoroutine("displayCriticalShot");
					}
					if((Constants.Selected_Level == Constants.fightTutorialLevel)&&(PreferenceManager.getFighttutorial() != 1)){
					Constants.tutorialIncremental++;
					}
				}

			}
		} else if (noEffect) {
			AIController script = this.gameObject.GetComponent<AIController> ();
			if (script && !this.gameObject.GetComponent<EnemiesType> ().isCivilian) {
				script.isAlert = true;
				script.isNeedToChase = true;
				
				if (script.isHumanFearingAnimal) {
					script.isattackedByHuman = true;
					script.shouldattack = true;
					script.isRunningAway = false;
				}
			}
		}
	}


	public void ShowDeathStars()
	{
		if (deathStars != null) {
			deathStars.SetActive (true);
		}
	}


	public void ExplodeMesh()
	{
		this.BroadcastMessage ("Explode");
		mummyMesh.SetActive (false);
	}

	public void ChangeClothesDance()
	{
		FindObjectOfType<Controller3DExample> ().ChangeClothDance ();
	}

	public void ChangeClothes()
	{

		enemyRenderer.material = EnemyMaterial;
		EnemyMaterial.mainTexture = CivilianTexture;
		playerMaterial.mainTexture = PlayerTargetedTexture;
		GameObject player = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER);
		if (player != null) {
			GameObject holy_instance = (GameObject) Instantiate( HolyEffect, new Vector3(player.transform.position.x,player.transform.position.y+0.5f,player.transform.position.z), Quaternion.identity); 
		}
	}
	void Delay()
	{
		if (gun != null) {
			gun.transform.parent = null;
			gun.GetComponent<BoxCollider> ().enabled = true;
		}
	}
	/// <summary>
	/// Plays the CriticalShot source, counts the shot, shows the HUD banner, spawns a copy of the
	/// cash text that floats upward and credits 10 cash. After 2 s it destroys the copy and hides
	/// the banner.
	/// </summary>
	private IEnumerator displayCriticalShot () {
		GameObject.FindGameObjectWithTag("CriticalShot").GetComponent<AudioSource>().Play();
		Constants.critical_shot_count++;
		HUD.GetComponent<HudScript_old>().CriticalShot.SetActive(true);
		GameObject cashText = null;
		if (cashCollect != null) {
			cashText = Instantiate (cashCollect);
			cashText.transform.position = new Vector3 (214,5812,0);
			cashText.GetComponent<TextMesh> ().text = "Silver " + 10;
			cashText.SetActive (true);
			LeanTween.moveLocalY (cashText, 6000, 1);
		}
		HUD.GetComponent<HudScript_old>().onCashPicked(10);
		yield return new WaitForSeconds(2f);
		HideCashText (cashText);
		HUD.GetComponent<HudScript_old>().CriticalShot.SetActive(false); 

	}

	void HideCashText(GameObject cashText)
	{
		Destroy (cashText);
	}

	/// <summary>
	/// Stopping the AudioSource first cuts off the clip started on the hit before the death clip
	/// plays.
	/// </summary>
	void PlayEnemyDeathSound()
	{
		this.gameObject.GetComponent<AudioSource>().Stop();
		int key = Random.Range(1,4);

		playSound(DeathSound,0.9f);
	}
	
	void DisableHit()
	{
		this.gameObject.GetComponentInChildren<Animator>().SetBool("GotHits",false);
	}
	
	/// <summary>
	/// All clips share the object's one AudioSource, so setting the volume here also changes it for
	/// anything else playing on that source.
	/// </summary>
	void playSound(AudioClip sound,float vol=0.9f)
	{
		this.gameObject.GetComponent<AudioSource>().volume = vol;
		this.gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
		
	}

	/// <summary>
	/// Hands the object to onDeath right away; nothing here waits or destroys.
	/// </summary>
	void DelayedDestroy()
	{
        onDeath(gameObject, is_relive_enemy);

	}

	/// <summary>
	/// Holds hudOverride on the AIController for 1.12 s while GotHit plays. For MummyClothRemove
	/// enemies, reactionNum is first set to 1 or 2, because the upper bound is excluded. Uses the
	/// enemiesType cached in Start.
	/// </summary>
	private IEnumerator playHitAnimation()
	{
		GetComponent<AIController> ().hudOverride = true;
		this.gameObject.GetComponent<Animator> ().SetBool ("Attacking", false);
		if (enemiesType.MummyClothRemove) {
			int current_hit_number = Random.Range (1, 3);
			this.gameObject.GetComponent<Animator> ().SetInteger ("reactionNum", current_hit_number);
			this.gameObject.GetComponent<Animator> ().SetTrigger ("GotHit");
		} else {
			this.gameObject.GetComponent<Animator> ().SetTrigger ("GotHit");
		}	
		yield return new WaitForSeconds (1.12f);
		GetComponent<AIController> ().hudOverride = false;
	}

	/// <summary>
	/// The countdown lives in Constants and is shared by all objects. After a clash it is reset to
	/// a value from 5 to 34, so the next clash comes 6 to 35 calls later.
	/// </summary>
	public void playSwordClashSound()
	{
		if (Constants.randum_number_sword == 0) {
			if (sword_clash != null) {
				playSound (sword_clash, 0.9f);
			}
			Constants.randum_number_sword = Random.Range (5, 35);
		}else {
			Constants.randum_number_sword--;
		}
	}
	
	public void playWalkSound()
	{

	}

    public void stopWalkingSound()
    {
    }

	public void playAttackSound()
	{
		playSound(attackSound,0.9f);
	}

	public void playStrangledSound()
	{
		isStabbed = true;
		playSound(strangleSound,0.9f);
		StartCoroutine(stopStabSound());
	}
	public void playStabSound()
	{
		isStabbed = true;
		// The stab clip plays 0.1 s after isStabbed is set.
		Invoke ("StabSound", 0.1f);

	}

	void StabSound()
	{
		playSound(stabSound,0.9f);
		StartCoroutine(stopStabSound());
	}

	IEnumerator stopStabSound(){
		
		yield return new WaitForSeconds(5);
	}

    /// <summary>
    /// Must be started as a coroutine. It resets animator State and DeathType and fires the rebirth
    /// and alive triggers. After 2 s it enables the object's own box colliders, its capsule
    /// collider, AI, line of sight and nav agent, clears isAlert and restores health to 100 with a
    /// full bar.
    /// </summary>
    public IEnumerator ReBirth() {
        this.gameObject.GetComponent<Animator>().SetInteger("State", 0);
        this.gameObject.GetComponent<Animator>().SetInteger("DeathType",0);
        this.GetComponent<Animator>().SetTrigger("rebirth");
        this.GetComponent<Animator>().SetTrigger("alive");
        yield return new WaitForSeconds(2);
        BoxCollider[] Mybcolliders = this.GetComponents<BoxCollider>();
		foreach(BoxCollider col in Mybcolliders)
		{
			col.enabled = true;
		}
		this.gameObject.GetComponent<AIController>().enabled = true;
		this.gameObject.GetComponent<AIController>().isAlert = false;
		this.gameObject.GetComponent<CapsuleCollider>().enabled = true;
        if (this.gameObject.GetComponent<AIController>().lineofsight != null)
        {
			this.gameObject.GetComponent<AIController>().lineofsight.SetActive(true);
		}
		this.gameObject.GetComponent<NavMeshAgent>().enabled = true;
		health = 100;
		if (this.healthBar != null) {
			healthBar.transform.localScale = new Vector3 (1, 1, 1);
		}
    }
}

/*
 * Drives a player or enemy character's held items, attacks, climbing and pickups by switching
 * child objects, Animator parameters, weapon colliders and static flags on Constants. Trigger
 * contacts swap in the collected item and reveal its button. Attack start methods arm
 * WeaponCollisionCheck colliders and set Attacking/AttackType, and the matching end methods disarm
 * them and reset the Animator. Ladder and pipe climbing flip Constants.isHangingWithObject on each
 * call. The first call snaps the character to a nearby anchor, and the second schedules a reset of
 * physics and flags half a second later. Most of this state lives in Constants statics, so other
 * scripts share the same flags.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class AttackAnimationEventReciever : MonoBehaviour
{
	/// <summary>
	/// Lets OnTriggerEnter record only the first family-tagged object touched; nothing in this
	/// class sets it back to true.
	/// </summary>
	private bool OnlyOnce = true;
	/// <summary>
	/// Indices into playerHandComponents, so each member's value must match the slot order of that
	/// array: fire_extinguisher is 0, hose 1, hammer 2, candyStick 3, punch 4 and magicMove 5.
	/// </summary>
	public enum playerComponents
	{
		fire_extinguisher = 0,
		hose,
		hammer,
		candyStick,
		punch,
		magicMove
	};
	/// <summary>
	/// Radius in world units used by endMagic. An enemy at exactly 20 units is still hit because
	/// the test there is &lt;=.
	/// </summary>
	public int magic_range = 20;
	/// <summary>
	/// Selects player or enemy handling in the attack start and end methods. Enemies call
	/// setEnemyAttack on their weapon, while players set Constants.isAttackStart instead.
	/// </summary>
	public bool isPlayer = true;
	public GameObject SuperMoveObject;
	Animator PlayerAnim;
	NavMeshAgent PlayerAgent;
	public GameObject magicMoveButton;
	public GameObject Hammer,HammerButton;
	public GameObject FireExtingusher, FireExtingusherButton;
	public GameObject bat;
	public GameObject CandyStick, SuperMoveButton;
	public WeaponCollisionCheck sword2;
	public AudioSource swingSound;
	public AudioSource PunchSound;
	public AudioSource kickSound;
	public AudioSource fire_clear_sound;
    public AudioClip collectsound;
	/// <summary>
	/// One slot per playerComponents value; enableComponent shows one and hides the rest.
	/// startPunching may overwrite the punch slot with bat at runtime.
	/// </summary>
	public GameObject[] playerHandComponents;
	/// <summary>
	/// Set on the first family trigger. BentDownDone dereferences it, so it must only run after
	/// that contact.
	/// </summary>
	private GameObject Girl_; 

	/// <summary>
	/// startPunching repoints this at the collision script of the current punch slot, so
	/// OnWeaponAttackStart/End act on whatever item is in hand.
	/// </summary>
	public WeaponCollisionCheck weapon;
	public WeaponCollisionCheck punch2Weapon;
	public WeaponCollisionCheck LegWeapon;
	public GameObject Axe;
	private float blendVal;
	public GameObject LightningEffect;
	/// <summary>
	/// punch1 and punch2 record which punch is in progress. EndPunching2 clears punch1 and
	/// EndPunching clears punch2.
	/// </summary>
	private bool punch1;
	private bool punch2;


    IEnumerator Start()
	{
		// PlayerAnim and PlayerAgent are private and only cached after this 0.1 s wait, so methods
		// using PlayerAnim fail with a null reference if they run earlier.
		yield return new WaitForSeconds(0.1f);
		if(!PlayerAnim)
			PlayerAnim = this.gameObject.GetComponent<Animator>();
		if(!PlayerAgent)	
			PlayerAgent = this.gameObject.GetComponent<NavMeshAgent>();
		if(weapon!=null)
			weapon.SetIsPlayer(isPlayer);
		if (LegWeapon != null)
			LegWeapon.SetIsPlayer(isPlayer);
		// Puts the extinguisher slot into its lowered pose and schedules it hidden, but only on
		// the object named player_character.
		disable_fire_exting_E ();
    }


	void EnableMyControlls()
	{
		
	}
	/// <summary>
	/// Activates the slot at component_number and deactivates every other one. An index outside the
	/// array leaves every slot inactive, and a null entry throws.
	/// </summary>
	public void enableComponent(int component_number)
	{
		for(int i=0;i<playerHandComponents.Length;i++)
		{
			if(i==component_number)
			{
				playerHandComponents[i].SetActive(true);
				continue;
			}
			playerHandComponents[i].SetActive(false);
		}
	}

	// start bent and pickup
	public void TimeToPickGirl()
	{
		
		PlayerAnim.SetTrigger ("BentDown");
	}
	public void JumpInJeep()
	{
		
		// jump stays true for 1 s, then JumpOver clears it. Invoke finds that method by its string
		// name, so renaming JumpOver breaks the call.
		PlayerAnim.SetBool ("jump", true);
		Invoke ("JumpOver", 1f);
	}



	public void JumpOver()
	{
		PlayerAnim.SetBool ("jump", false);
	}

	public void PlayerLeverPullAnim()
	{
		PlayerAnim.SetBool ("LeverPull", true);
	}

	public void DisableLeverAnim()
	{
		PlayerAnim.SetBool ("LeverPull", false);
	}

	// Get the Extingusher and Hammer
	void OnTriggerEnter(Collider other)
	{
		// HAMMER
		if(other.tag == Constants.TANK3D_TAG_HAMMER_Prop && gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER))
		{
			// The prop's own AudioSource plays, and the prop is only hidden 0.5 s later, because
			// deactivating a GameObject stops its audio.
			other.gameObject.GetComponent<AudioSource>().Play();
			StartCoroutine(WaitforSoundtoOff(other.gameObject));
			Hammer.SetActive(true);
			HammerButton.SetActive (true);
			CandyStick.SetActive(false);
			FireExtingusher.SetActive(false);
			// IdelEmptyHandorNot is 1 only for the hammer; every other pickup sets it to 0.
			PlayerAnim.SetFloat ("IdelEmptyHandorNot",1f); 
			// Spawns the HolyEffect from StickManEscape half a unit above the pickup. The instance
			// is not tracked or destroyed here.
			GameObject fireEffectObj = gameObject.GetComponent<StickManEscape>().HolyEffect;
            GameObject obj = (GameObject)Instantiate(fireEffectObj, new Vector3(other.transform.position.x, other.transform.position.y + 0.5f,other.transform.position.z), Quaternion.identity);
        }
        // EXTINGUSHER
		if(other.tag == Constants.TANK3D_Fire_Extingusher && gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER))
		{
			if (Constants.Selected_Level == 0) 
			{
				// In level 0, each extinguisher pickup advances the tutorial step counter by one.
				Constants.tutorial_state++;
			}
            // set capacity when pickedup extinguisher
            gameObject.GetComponent<Controller3DExample>().setFireExtinguisherCapacity();
            gameObject.GetComponent<AudioSource>().PlayOneShot(collectsound);// play sound
            other.gameObject.SetActive(false);
			FireExtingusher.SetActive(true);
			FireExtingusherButton.SetActive(true);
			Hammer.SetActive(false);
			CandyStick.SetActive(false);
			PlayerAnim.SetFloat("IdelEmptyHandorNot",0f);
			// Runs right after activation so the extinguisher starts lowered with its spray
			// stopped. On player_character this also hides the fire_extinguisher slot 0.6 s later
			// via TurnOffFireExtinguisher.
			disable_fire_exting_E();
			GameObject fireEffectObj = gameObject.GetComponent<StickManEscape>().HolyEffect;
            GameObject obj = (GameObject)Instantiate(fireEffectObj, new Vector3(other.transform.position.x, other.transform.position.y + 0.5f,other.transform.position.z), Quaternion.identity);



        }
        // HOSE
        if (other.tag == Constants.TANK3D_Water_Hose && gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER))
		{
			other.gameObject.SetActive(false);
			Hammer.SetActive(false);
			CandyStick.SetActive(false);
			FireExtingusher.SetActive(false);
			PlayerAnim.SetFloat("IdelEmptyHandorNot",0f);

			disable_fire_hose_E();
			GameObject fireEffectObj = gameObject.GetComponent<StickManEscape>().HolyEffect;
            GameObject obj = (GameObject)Instantiate(fireEffectObj, new Vector3(other.transform.position.x, other.transform.position.y + 0.5f,other.transform.position.z), Quaternion.identity);
        }

        // CANDYSTICK
        if (other.tag == Constants.TANK3D_CandyStick && gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER))
		{
			
			other.gameObject.SetActive(false);
			gameObject.GetComponent<AudioSource>().PlayOneShot(collectsound);
			// The candy stick pickup only reveals SuperMoveButton and leaves the held items as
			// they were.
			SuperMoveButton.SetActive(true);
			PlayerAnim.SetFloat("IdelEmptyHandorNot",0f);
            GameObject fireEffectObj = gameObject.GetComponent<StickManEscape>().HolyEffect;
            GameObject obj = (GameObject)Instantiate(fireEffectObj, new Vector3(other.transform.position.x, other.transform.position.y + 0.5f, other.transform.position.z), Quaternion.identity);

        }

        // magicMoveButton
        if (other.tag == Constants.TANK3D_magicMove && gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER))
		{
			other.gameObject.SetActive(false);
			magicMoveButton.SetActive (true);
			// The pickup is both deactivated and destroyed. Its transform is still read below,
			// which works because Destroy takes effect at the end of the frame.
			UnityEngine.Object.Destroy(other.gameObject);
			gameObject.GetComponent<AudioSource>().PlayOneShot(collectsound);
			PlayerAnim.SetFloat("IdelEmptyHandorNot",0f);
            GameObject fireEffectObj = gameObject.GetComponent<StickManEscape>().HolyEffect;
            GameObject obj = (GameObject)Instantiate(fireEffectObj, new Vector3(other.transform.position.x, other.transform.position.y + 0.5f, other.transform.position.z), Quaternion.identity);
        }

        // Unlike the pickup branches above, this branch does not require this object to carry the
        // player tag.
        if (other.tag == Constants.TANK3D_TAG_FAMILY && OnlyOnce)
		{
			
			Girl_ = other.gameObject;
			OnlyOnce = false;
          

        }
	}

	// disable extingusher prefab
	IEnumerator WaitforSoundtoOff(GameObject obj)
	{
		yield return new WaitForSeconds(0.5f);
		obj.SetActive(false);
	}

	// put the girl in hand
	void BentDownDone()
	{
		// Sets InHand on the first Animator found in the recorded family object's hierarchy, which
		// must already have been stored by OnTriggerEnter.
		Animator girlAnim = Girl_.GetComponentInChildren<Animator> ();
		girlAnim.SetBool ("InHand", true);
	}

	//make grip and restart if frezzed
	void MakeGripForFamily()
	{
		PlayerAnim.SetBool ("isFamilyCarried",true);
	

		PlayerAgent.enabled = true;
	}

	IEnumerator PickUpGirl ()
	{
		PlayerAnim.SetTrigger("BentDown"); 
		yield return 0;
	}

    public void useAxe()
    {
        // Shows the axe and enables its BoxCollider together. endAxe undoes both, disabling the
        // collider before hiding the object.
        Axe.SetActive(true);
        Axe.GetComponent<BoxCollider>().enabled = true;
        gameObject.GetComponent<Animator>().SetTrigger("treeCut");
    }

    public void endAxe()
    {
        Axe.GetComponent<BoxCollider>().enabled = false;
        Axe.SetActive(false);
    }

    public void enable_fire_exting_E()
    {
        

        // Plays every waterSpray-tagged particle system under the extinguisher slot and enables
        // its collider, then moves the slot into the spraying pose. Each tagged child needs both
        // components or the loop throws. GetComponentsInChildren also includes the parent and, by
        // default, only active objects.
        GameObject parentObj = playerHandComponents[(int)playerComponents.fire_extinguisher];
        Transform[] children = parentObj.GetComponentsInChildren<Transform>();
        foreach (var child in children)
        {
            if (child.gameObject.CompareTag("waterSpray"))
            {
                child.gameObject.GetComponent<ParticleSystem>().Play();
                child.gameObject.GetComponent<Collider>().enabled = true;
            }
        }
        parentObj.transform.localPosition = new Vector3(-0.135f, 0.031f, -0.226f);
        parentObj.transform.localRotation = Quaternion.Euler(new Vector3(-21.3293f, 45.01883f, 12.91092f));

        fire_clear_sound.Play();
    }

    public void disable_fire_exting_E()
    {
        
        // Only an object named exactly player_character runs this; on any other object the call
        // does nothing.
        if (transform.gameObject.name == "player_character")
        {
            fire_clear_sound.Stop();
            GameObject parentObj = playerHandComponents[(int)playerComponents.fire_extinguisher];
            Transform[] children = parentObj.GetComponentsInChildren<Transform>();
            foreach (var child in children)
            {
                if (child.gameObject.CompareTag("waterSpray"))
                {
                    // Unlike disable_fire_hose_E, this leaves the spray colliders enabled and only
                    // stops the particles.
                    child.gameObject.GetComponent<ParticleSystem>().Stop();
                }
            }
            parentObj.transform.localPosition = new Vector3(-0.206f, 0.001f, -0.248f);
            parentObj.transform.localRotation = Quaternion.Euler(new Vector3(-10.36926f, 42.75993f, 2.145119f));
            // enable_fire_exting_E does not stop this coroutine, so the slot is hidden 0.6 s after
            // this call whatever happens in between.
            StartCoroutine( TurnOffFireExtinguisher(parentObj));
        }
    }

	IEnumerator TurnOffFireExtinguisher (GameObject extinguisher )
	{
		yield return new WaitForSeconds (0.6f);
		extinguisher.SetActive(false);
		yield return 0;
	}

	void enable_fire_hose_E()
	{
		// Works like enable_fire_exting_E but for the hose slot and without a sound.
		// disable_fire_hose_E stops the spray and turns its colliders back off.
		GameObject parentObj = playerHandComponents[(int)playerComponents.hose];
		Transform[] children = parentObj.GetComponentsInChildren<Transform>();
		foreach (var child in children)
		{
			if (child.gameObject.CompareTag("waterSpray"))
			{
				child.gameObject.GetComponent<ParticleSystem>().Play();
				child.gameObject.GetComponent<Collider>().enabled = true;
			}
		}

		parentObj.transform.localPosition = new Vector3(0.055f, -0.094f, -0.208f);
		parentObj.transform.localRotation = Quaternion.Euler(new Vector3(-37.6145f, -20.4714f, -124.504f));
	}

	public void disable_fire_hose_E()
	{

		GameObject parentObj = playerHandComponents[(int)playerComponents.hose];
		Transform[] children = parentObj.GetComponentsInChildren<Transform>();
		foreach (var child in children)
		{
			if (child.gameObject.CompareTag("waterSpray"))
			{
				child.gameObject.GetComponent<ParticleSystem>().Stop();
				child.gameObject.GetComponent<Collider>().enabled = false;
			}
		}
		parentObj.transform.localPosition = new Vector3(-0.288f, -0.086f, 0.045f);
		parentObj.transform.localRotation = Quaternion.Euler(new Vector3(-22.1542f, 106.42f, 124.905f));
	}

    public void onLadderDown_E()
    {
    }

    public void onLadderDown()
    {
		// startLadderClimbing invokes this 2 s after the LadderDown trigger to switch ladder
		// movement on.
		gameObject.GetComponent<Animator>().SetBool("EnableLadderMovement",true);
    }
    
	private void OnKickAttackStart() {
		
		// Requires LegWeapon to be assigned. Enemies additionally flag the attack as an enemy
		// attack, and OnKickAttackEnd clears that flag.
		LegWeapon.enableCollider();
		LegWeapon.canHit = true;
		if (!isPlayer) {
			LegWeapon.setEnemyAttack (true);
		}
	}
	private void OnKickAttackEnd() {
		if (LegWeapon != null) {
			LegWeapon.disableCollider ();
			LegWeapon.canHit = false;
			if (!isPlayer) {
				LegWeapon.setEnemyAttack (false);
			}
		}
	}

	private void OnDownDefenseStart() {
		// Down defense turns the main weapon collider off for its duration, and OnDownDefenseEnd
		// turns it back on.
		weapon.disableCollider();
		weapon.SetIsDownAnim(true);
	}

	private void OnDownDefenseEnd() {
		weapon.enableCollider();
		weapon.SetIsDownAnim(false);
	}

	private void ResetClimbValues()
	{
		// Runs 0.5 s after leaving a pipe. It restores rotation-only freezing, the NavMeshAgent,
		// the torch and the climb buttons, and clears the pipe and wall flags. It also adds to
		// ladderPipeIncremental; startClimbing adds one on both entry and exit, so a full pipe
		// climb adds 3.
		gameObject.GetComponent<Rigidbody>().useGravity = false;
		gameObject.GetComponent<Animator>().SetFloat("MoveWithPipes",0);
		Constants.isWallClimbing = false ;
		Constants.isPipeClimb = false;
		GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
		gameObject.GetComponent<NavMeshAgent>().enabled = true;
        Constants.ladderPipeIncremental += 1;
        gameObject.GetComponent<Controller3DExample>().enableTorchModule();
        gameObject.GetComponent<DisbaleButtonList>().ClimbButtonsStatus(true);

		// ReSet Down Direction For pipe
		Constants.isClimbingDown = false;
	}
	private void ResetLadderClimbValues()
	{
		// Ladder counterpart of ResetClimbValues. startLadderClimbing already re-enables the
		// agent, and this method does not change ladderPipeIncremental.
		gameObject.GetComponent<Rigidbody>().useGravity = false;
		gameObject.GetComponent<Animator>().SetFloat("MoveWithLadder",0);
		Constants.isWallClimbing = false ;
		GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
		Constants.isladder = false ;
	}

	// enable gravity for climbing down
	public void climbDown()
	{
		// isClimbingDown stays set until ResetClimbValues clears it when the character leaves the
		// pipe.
		Constants.isClimbingDown = true;
		gameObject.GetComponent<Rigidbody> ().useGravity = true;
	}


	public void startLadderClimbing()
	{
		// Each call flips isHangingWithObject, so one call mounts a ladder and the next dismounts.
		// canMoveUp is cleared in both cases.
		Constants.canMoveUp = false;
		Constants.isHangingWithObject = !Constants.isHangingWithObject;
		if(Constants.isHangingWithObject)
		{
			Constants.isladder = true;
            
            GameObject[] gos;
			gos = GameObject.FindGameObjectsWithTag(Constants.LadderTag);
            // If the character is not at the ladder base, it counts as entering from the top, so
            // the top anchor and the LadderDown animation are used.
            if(!Constants.is_onladderBase)
            {
                Constants.is_onladderTop = true ;
            }
            bool ladderFound = false;
			for (int i = 0; i < gos.Length; i++)
			{
				// Uses the first ladder within 2 units, in FindGameObjectsWithTag order. If none
				// is in range, the flag flip is undone below, so the next call tries to mount
				// again.
				if (Vector3.Distance(gameObject.transform.position, gos[i].transform.position) < 2f)
				{
					gameObject.GetComponent<NavMeshAgent>().enabled = false;
					// The agent and Animator are switched off and rotation is unfrozen while the
					// transform is moved and turned below; only the Animator is switched back on
					// afterwards.
					gameObject.GetComponent<Animator>().enabled = false;
					gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

					gameObject.GetComponent<Controller3DExample>().JamJoystick = true;
                    GameObject ladderPoint;
                    if(Constants.is_onladderTop)
                    {
                        // The ladder needs a direct child named baseChildTop or baseChild; if
                        // FindChild returns null, reading .gameObject throws.
                        ladderPoint = gos[i].transform.FindChild("baseChildTop").gameObject;
                    }
                    else
                    {
                        ladderPoint = gos[i].transform.FindChild("baseChild").gameObject;
                    }

                    // Shift to Child Position 
                    gameObject.transform.position =
                    new Vector3(
                    ladderPoint.transform.position.x,
                    gameObject.transform.position.y,
                    ladderPoint.transform.position.z
                    );

                    // Get EulToLook
                    Vector3 playerEUL = gameObject.transform.localEulerAngles;

                    // Re-look into whole Coord- System 
                    gameObject.transform.LookAt(gos[i].transform.position);
                    gameObject.transform.LookAt(gos[i].transform.position);
                    gameObject.transform.LookAt(gos[i].transform.position);
                    gameObject.transform.LookAt(gos[i].transform.position);
                    gameObject.transform.LookAt(gos[i].transform.position);
                    gameObject.transform.LookAt(gos[i].transform.position);

                    // Change the direction 
                    gameObject.transform.localEulerAngles = new Vector3(
                        playerEUL.x,
                        gameObject.transform.localEulerAngles.y,
                        playerEUL.z
                        );

                    // re-shift the player on ladder as we might left him with slight incremental difference that player rotating on ladder
                    gameObject.transform.position = new Vector3(
                                    ladderPoint.transform.position.x,
                                    gameObject.transform.position.y,
                                    ladderPoint.transform.position.z);

                    // Goes to new Animation For climb
                    gameObject.GetComponent<Animator>().enabled = true;

                    // A top entry plays LadderDown and enables ladder movement 2 s later through
                    // onLadderDown. It then clears is_onladderTop so the next mount derives it
                    // again from is_onladderBase.
                    if(Constants.is_onladderTop)
                    {
                        gameObject.GetComponent<Animator>().SetTrigger("LadderDown");
                        Invoke("onLadderDown", 2f);
                        Constants.is_onladderTop = false ;
                    }
                    else
                    {
						gameObject.GetComponent<Animator> ().SetBool ("EnableLadderMovement", true);
                    }
					ladderFound = true;
					gameObject.GetComponent<Controller3DExample>().JamJoystick = false;
					break;
				}
			}

			if(!ladderFound)
			{
				Constants.isHangingWithObject = !Constants.isHangingWithObject;
			}
		}
		else
		{
			if(gameObject.GetComponent<Animator>().GetFloat("MoveWithLadder") < -0.2f)
			{
				// Dismounting re-enables the agent at once but leaves gravity, constraints and
				// isladder to ResetLadderClimbValues half a second later.
				gameObject.GetComponent<NavMeshAgent>().enabled = true;
                gameObject.GetComponent<Animator>().SetBool("EnableLadderMovement",false);
                gameObject.GetComponent<Animator>().SetBool("ClimbOnLadderEnd", false);
                Invoke("ResetLadderClimbValues",0.5f);
            }
            else
			{
				gameObject.GetComponent<NavMeshAgent>().enabled = true;
				gameObject.GetComponent<Animator>().SetBool("EnableLadderMovement",false);
				gameObject.GetComponent<Animator>().SetBool("ClimbOnLadderEnd", false);

				Invoke("ResetLadderClimbValues",0.5f);
			}
		}
	}
    public void addIntoX_E()
    {
        // Moves the character 0.1 world units toward negative Z; addIntoXFinal_E moves it 0.5
        // units the same way.
        gameObject.transform.position =new Vector3
        (
        gameObject.transform.position.x,
        gameObject.transform.position.y,
        gameObject.transform.position.z-0.1f
        );
    }

    public void addIntoXFinal_E()
    {
        gameObject.transform.position = new Vector3
        (
        gameObject.transform.position.x,
        gameObject.transform.position.y,
        gameObject.transform.position.z - 0.5f
        );
    }
    public void climbUpSound_E()
    {
        // Plays fire_clear_sound, the same source the extinguisher spray starts and stops.
        fire_clear_sound.Play();    
    }

	public void startClimbing()
	{
        // Pipe counterpart of startLadderClimbing, using the same toggle. ladderPipeIncremental
        // goes up on every call, mount or dismount, before the toggle.
        Constants.ladderPipeIncremental += 1;
        Constants.isHangingWithObject = !Constants.isHangingWithObject;
		if(Constants.isHangingWithObject)
		{
            // disable torch
            gameObject.GetComponent<Controller3DExample>().disableTorchModule();
			Constants.isPipeClimb = true;
			GameObject[] gos;
			gos = GameObject.FindGameObjectsWithTag(Constants.PipeTag);
			bool pipeFound = false;
			for (int i = 0; i < gos.Length; i++)
			{
				if (Vector3.Distance(gameObject.transform.position, gos[i].transform.position) < 2f)
				{
					gameObject.GetComponent<Controller3DExample>().JamJoystick = true;

					// Get Child position from Parent
					GameObject pipePoint = gos[i].transform.GetChild (0).gameObject;
					// Free the rigid attach pipe to player position
					gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

					// Shift to Child Position 
					gameObject.transform.position =
					new Vector3(
					pipePoint.transform.position.x, 
					gameObject.transform.position.y, 
					pipePoint.transform.position.z
					);



					// Get EulToLook
					Vector3 playerEUL = gameObject.transform.localEulerAngles;

					// Re-look into whole Coord- System 
					gameObject.transform.LookAt (gos [i].transform.position);

					// Change the direction 
					gameObject.transform.localEulerAngles = new Vector3 (
						playerEUL.x,
						transform.localEulerAngles.y,
						playerEUL.z
					);

					// Forward Him some distance over parent (pipe)
					gameObject.transform.position = new Vector3 (
						gos[i].transform.position.x + 0.5f, gameObject.transform.position.y,
						gos[i].transform.position.z
					);

					// Freeze the rigidbody to attah again to parent (pipe)
					gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;

					// Unlike the ladder path, the agent is disabled only after the move. The climb
					// buttons stay hidden until ResetClimbValues shows them again.
					gameObject.GetComponent<Animator>().SetBool("EnablePipeMovement",true);
					gameObject.GetComponent<NavMeshAgent>().enabled = false;
					pipeFound = true;


					gameObject.GetComponent<Controller3DExample>().JamJoystick = false;
                    gameObject.GetComponent<DisbaleButtonList>().ClimbButtonsStatus(false);
                    break;
				}
			}

			if(!pipeFound)
			{
				Constants.isHangingWithObject = !Constants.isHangingWithObject;
			}
		}
		else
		{
			// Dismounting clears the pipe and wall Animator bools. The rest of the reset,
			// including the agent, happens in ResetClimbValues after 0.5 s.
			if(gameObject.GetComponent<Animator>().GetFloat("MoveWithPipes") < -0.2f)
			{
				gameObject.GetComponent<Animator>().SetBool("EnablePipeMovement",false);
				gameObject.GetComponent<Animator>().SetBool ("climbWall", false);
				Invoke("ResetClimbValues",0.5f);
			}
			else
			{
				gameObject.GetComponent<Animator>().SetBool("EnablePipeMovement",false);
				gameObject.GetComponent<Animator>().SetBool ("climbWall", false);
				Invoke("ResetClimbValues",0.5f);
			}
		}
	}

	// Start Magic Attack
	void startMagic()
	{
		int index = (int)playerComponents.magicMove;
		// Shows the magicMove slot through the AttackAnimationEventReciever on this GameObject,
		// then fires MagicMoveT.
		gameObject.GetComponent<AttackAnimationEventReciever>().enableComponent(index);
		PlayerAnim.SetTrigger ("MagicMoveT");
	}

	// End Magic Attack
	void endMagic()
	{
		GameObject[] gos;
		// Every enemy-tagged object within magic_range takes 100 damage through its
		// HealthController, and each must have one or the loop throws. Afterwards the punch slot
		// is shown and the magic button hidden, so the move needs another pickup before it can be
		// used again.
		gos = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);

		for (int i = 0; i < gos.Length; i++)
		{
          
			// Range of Magic 
			if (Vector3.Distance(gameObject.transform.position,  gos[i].transform.position) <= magic_range)
			{
                
                gos[i].GetComponent<HealthController>().getHitWithDamage(100.0f,0,true);
			}

		}

		int index = (int)playerComponents.punch;
		gameObject.GetComponent<AttackAnimationEventReciever>().enableComponent(index);
        magicMoveButton.SetActive(false);
    }
	public void punch_final()
	{
		// Needs a Punch component on the GameObject of the ability at index 2 of the controller's
		// Abilities; without one the call throws.
		gameObject.GetComponent<Opsive.ThirdPersonController.RigidbodyCharacterController> ().Abilities [2].GetComponent<Punch> ().StartAbility ();
	}

	public void startSuperMove()
	{
		if (Constants.Selected_Level == Constants.MagicMoveTutoral) 
		{
			// isSuperPressedBtn is only set in the magic move tutorial level.
			Constants.isSuperPressedBtn = true;
		}
		EnableSuperMoveObject ();
		PlayerAnim.SetTrigger("StartSuperMove");
	}

	void EnableSuperMoveObject()
	{
		SuperMoveObject.SetActive (true);
	}

	void WeaponDisable ()
	{
		SuperMoveObject.SetActive (false);
    }

	public void DisableSuperMoveObject()
	{
		// Hides SuperMoveObject after 0.5 s, through WeaponDisable.
		Invoke ("WeaponDisable", 0.5f);
	}
	 
	public void startPunching()
	{
		// A punch starts only while at least one flag is false. From idle, Random.Range(0, 2)
		// returns 0 or 1 and picks punch2 or punch1. From batLevel upward punch2 is always used,
		// and neither is chosen while isInfiringState is set.
		if (!punch1 || !punch2 ) {
			if(!punch1 && !punch2)
			{
				int pickpunch = Random.Range(0, 2);
				if(pickpunch == 0)
				{
					punch2 = true;
				}
				else if(pickpunch == 1)
				{
					punch1 = true;
				}
				if (Constants.Selected_Level >= Constants.batLevel) {
					punch2 = true;
					punch1 = false;
					if(Constants.isInfiringState)
					{
						punch2 = false;
						punch1 = false;
					}

				}
			}
			// If punch1 is true and punch2 false, the outer test still passes and the inner choice
			// is skipped, so a repeated call restarts AttackType 40.
			if(punch1)
			{	
                // disable torch
                gameObject.GetComponent<Controller3DExample>().disableTorchModule();

				PlayerAnim.SetBool("Attacking", true);
				PlayerAnim.SetInteger("AttackType",40);
				OnPunch2AttackStart ();
			}

			if (punch2) {	
                // disable torch
                gameObject.GetComponent<Controller3DExample>().disableTorchModule();

                int index = (int)playerComponents.punch;
				if (Constants.Selected_Level >= Constants.batLevel) {
					// From batLevel on, the bat replaces the punch slot in the array for good, so
					// later enableComponent(punch) calls show the bat.
					gameObject.GetComponent<AttackAnimationEventReciever>().playerHandComponents[index] = bat;
				}

				gameObject.GetComponent<AttackAnimationEventReciever>().enableComponent(index);
				// weapon is repointed at this slot's WeaponCollisionCheck, so OnWeaponAttackStart
				// arms the item now in hand.
				gameObject.GetComponent<AttackAnimationEventReciever>().weapon = gameObject.GetComponent<AttackAnimationEventReciever>().playerHandComponents[index].GetComponent<WeaponCollisionCheck>();
				PlayerAnim.SetBool("Attacking", true);
				PlayerAnim.SetInteger("AttackType",1);
				OnWeaponAttackStart ();
			}
		} 
			
	}

	void EndPunching2()
	{
		// EndPunching2 ends the AttackType 40 punch tracked by punch1, and EndPunching ends the
		// AttackType 1 punch tracked by punch2.
		punch1 = false;
		PlayerAnim.SetBool("Attacking", false);
		PlayerAnim.SetInteger("AttackType",0);
		OnPunch2AttackEnd();
	   
	}

	void EndPunching()
	{
		punch2 = false;
		PlayerAnim.SetBool("Attacking", false);
		PlayerAnim.SetInteger("AttackType",0);
		OnWeaponAttackEnd();
	}

    public void endState()
    {
        PlayerAnim.SetBool("Attacking", false);
    }

	public void startKicking()
	{
		// A SneakMode of exactly 0 selects AttackType 4; any other value selects 150.
		if (PlayerAnim.GetFloat ("SneakMode") == 0) {
			PlayerAnim.SetBool("Attacking", true);
			PlayerAnim.SetInteger("AttackType",4);
		} else {
			PlayerAnim.SetBool("Attacking", true);
			PlayerAnim.SetInteger("AttackType",150);
		}
		OnKickAttackStart ();
	}

	void endKickingE()
	{
		PlayerAnim.SetBool("Attacking", false);
		PlayerAnim.SetInteger("AttackType",0);
		OnKickAttackEnd();

	}

	private void OnWeaponAttackStart() {
        // AttackEnabled stays false during the attack until changeAttackState restores it, or
        // EnableAttackOnException does so after 3 s. Stopping the coroutine by name before
        // restarting it keeps only one timer running.
        Constants.AttackEnabled = false;
        StopCoroutine("EnableAttackOnException");
        StartCoroutine("EnableAttackOnException");

        if (weapon != null) {
			weapon.enableCollider();
			weapon.canHit = true;
			// sword2 is armed only while its object is active, but OnWeaponAttackEnd disarms it
			// whenever it is assigned.
			if (sword2 != null && sword2.gameObject.activeSelf) {
				sword2.enableCollider();
				sword2.canHit = true;
			}

			AIController ai = GetComponent<AIController> ();
			if (!isPlayer) {
				weapon.setEnemyAttack (true);
			} else {
				Constants.isAttackStart = true;
				if(PreferenceManager.getWeaponEquipped() == 1)
				{
				}
				
			}
		}
	}


	private void OnPunch2AttackStart() {
        Constants.AttackEnabled = false;
        StopCoroutine("EnableAttackOnException");
        StartCoroutine("EnableAttackOnException");

        if (punch2Weapon != null) {
			punch2Weapon.enableCollider();
			punch2Weapon.canHit = true;
			AIController ai = GetComponent<AIController> ();

			if (!isPlayer) {
				punch2Weapon.setEnemyAttack (true);
			} else {
				Constants.isAttackStart = true;
				
				// A player with weapon preference 1 hears the swing sound, and only on this punch.
				if(PreferenceManager.getWeaponEquipped() == 1)
				{
					swingSound.Play ();
				}
				
			}
		}
	}
	void attackAnimationStart()
	{
		Constants.is_attacking = true;
	}

	private void OnWeaponAttackEnd() {
		if(weapon != null) {
			weapon.disableCollider();
			weapon.canHit = false;
			if (sword2 != null) {
				sword2.disableCollider();
				sword2.canHit = false;

			}
			if (!isPlayer) {
				weapon.setEnemyAttack (false);
			}else {
				Constants.isAttackStart = false;
			}
		}
	}


	private void OnPunch2AttackEnd() {
		if (punch2Weapon != null) {
			punch2Weapon.disableCollider();
			punch2Weapon.canHit = false;
			if (!isPlayer) {
				punch2Weapon.setEnemyAttack (false);
			}else {
				Constants.isAttackStart = false;
			}
		}
	}

	public void disableWeaponObject()
	{
		weapon.canHit = false;
		// After this, Unity's overloaded null check treats weapon as null, so methods that test
		// weapon != null skip it until startPunching assigns a new one.
		Destroy(weapon.gameObject);
	}

	void changeAttackState()
	{
		// Clears the is_attacking flag set by attackAnimationStart and re-enables attacks ahead of
		// the 3 s fallback.
		Constants.is_attacking = false;
        Constants.AttackEnabled = true;
	}

    public IEnumerator EnableAttackOnException()
    {
        yield return new WaitForSeconds(3f);

        Constants.AttackEnabled = true;
    }

    public void PlayerIdleAnim()
    {
     
    }
 

}

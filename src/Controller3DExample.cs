/*
 * Drives a player character: each frame Update reads the movement and firing sticks from
 * CnInputManager, decides whether the player is firing, toggles the gun, fire thrower and bat,
 * sets animator parameters, and turns the body toward the chosen stick direction through
 * FaceDirection and RotateCoroutine. Many public methods are hooks for buttons and animation
 * events that set animator triggers, show or hide props, and flip isAttacking or JamJoystick,
 * which Update reads to skip or zero input. A large amount of state is shared through static
 * Constants flags, which this class both reads and writes. Awake needs a filled weapons array, and
 * Start caches the camera and sound references that Update and OnPull depend on.
 */
using UnityEngine;
using System.Collections;

public class Controller3DExample : MonoBehaviour
{

	public GameObject basketInScene;
	public GameObject basketInHand;
	public AudioSource freezeOund;
	public GameObject magicParticle;
	public Transform magicParticlePos;
	public float freezeDistance=20;
	public GameObject cash;
	public GameObject robberyLeftHand;
	public GameObject robberyRightHand;
	public GameObject Timer;
	public HudScript HUD;
	private EnemiesType[] enemiesType;

	public GameObject paintDrum;
	public GameObject paintStick;

	public HealthController HC;
	public ButtonController buttonController;

	/// <summary>
	/// Detaching first and then calling SetParent with worldPositionStays true keeps the basket's
	/// world pose while making it follow the hand from then on.
	/// </summary>
	public void BasketPick()
	{
		basketInScene.transform.parent = null;
		basketInScene.transform.SetParent(basketInHand.transform,true);
	}

	/// <summary>
	/// Switches off the object that holds the freeze AudioSource; FreezeEnemies switches it back on
	/// before playing it.
	/// </summary>
	public void DisableStaffObject()
	{
		freezeOund.gameObject.SetActive (false);
	}

	/// <summary>
	/// Activates the sound object at once, but the sound and particle come 0.8 s later through
	/// MagicPartilce, which is called by name, so renaming that method breaks this Invoke.
	/// </summary>
	public void FreezeEnemies()
	{
		freezeOund.gameObject.SetActive (true);
		Invoke ("MagicPartilce", 0.8f);
		if (Constants.Selected_Level == Constants.MagicMoveTutoral) {
			Constants.isSuperPressedBtn = true;
		}
	
	}


	void MagicPartilce()
	{
		freezeOund.Play();
		GameObject particle = Instantiate (magicParticle, magicParticlePos.position, Quaternion.identity);
		// Parenting the spawned particle to the anchor keeps it moving with the player instead of
		// staying where it spawned.
		particle.transform.parent = magicParticlePos.transform;
	}

	/// <summary>
	/// Counts one magic move, then freezes each tagged enemy closer than freezeDistance to the
	/// player; with the default of 20, an enemy 15 units away is frozen and one exactly 20 away is
	/// not, because the test is strict.
	/// </summary>
	private void DelayFreeze()
	{
		
		Constants.magicMoveCount++;
		GameObject[] agents = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);

		for (int i = 0; i < agents.Length; i++) {
			if(Vector3.Distance (agents [i].transform.position, transform.position) < freezeDistance)
			{
				
				agents [i].GetComponent<AIController> ().freeze ();

			}
		}
	}

	void Awake()
	{
		Application.targetFrameRate = 60;
		// weapons must have at least one entry from the inspector, or this throws before the game
		// starts.
		GetComponent<AttackAnimationEventReciever>().weapon = weapons[0];
	}

	public void CivilianHandsUpEvent()
	{
	}

	/// <summary>
	/// weaponIndex must be within the weapons array; the chosen weapon is marked as the player's
	/// and activated, while this method does not deactivate the previously selected one.
	/// </summary>
	public void UpdateWeapon(int weaponIndex)
	{
		GetComponent<AttackAnimationEventReciever>().weapon = weapons[weaponIndex];
		GetComponent<AttackAnimationEventReciever>().weapon.SetIsPlayer(true);
		weapons[weaponIndex].gameObject.SetActive(true);
	}

	public void FiringJoyStickControl()
	{
	}

	public void TurnOnPlayerProperties()
	{
		GetComponent<NavMeshAgent>().enabled = true;
		GetComponent<CapsuleCollider>().enabled = true;
	}

	public void DoRobbery()
	{
		playerAnim.SetTrigger("robbery");
	}



	public GameObject HandAnim;
	public GameObject SuperMoveButton;


	public GameObject KickButton;
	public GameObject PunchButton;
	public GameObject ComboButton;
	public CnControls.SimpleJoystick playerMovementJoyStick;
	/// <summary>
	/// Raised by every stab tap and reset to 0 when the stab attack actually starts.
	/// </summary>
	private int no_of_taps=0;
	/// <summary>
	/// Set by Update while the firing stick is held; RotateCoroutine reads it to choose
	/// Rotation_offset over joyStickOffset.
	/// </summary>
	private bool is_firing = false;
	/// <summary>
	/// Chooses between the fireGun/fireThrower pair and the gun/fireController pair in Update.
	/// </summary>
	public bool hasFireThrower=false;
	/// <summary>
	/// Remembers that the thrower is active so stopFire is called once when the firing stick is
	/// released, not every idle frame.
	/// </summary>
	private bool isThrowingFire = false;
	public FireController fireController;
	public Firethrow fireThrower;

	public TrySelection tray;
	public GameObject Torch;
	public GameObject bat;
	/// <summary>
	/// Only read, never written here; at its default of 0, every interval % 10 == 0 check passes on
	/// every frame.
	/// </summary>
	private int interval;

	/// <summary>
	/// While true, Update returns at its first line; UpdateAttackStateMachine mirrors it into the
	/// animator's Attacking bool.
	/// </summary>
	public bool isAttacking;
	/// <summary>
	/// When true, Update zeros only the movement axes; the firing axes still work.
	/// </summary>
	public bool JamJoystick = false;

	/// <summary>
	/// Found in Start by the PullPushSound tag and played by OnPull only when the sink is in hand.
	/// </summary>
	private AudioSource pull_sink;
	private AudioSource unloack_door_sound;

	public AudioSource footsteps;

	public Vector3 gravity;


	public CNAbstractController MovementJoystick;
	// We have to assign a joystick in the inspector.

	// Character controller we use to make interaction easier
	CharacterController _characterController;
	// Transform of the camera, to get move direction in relation to where it's pointing
	Transform _mainCameraTransform;
	// Cache our transform
	Transform _transformCache;
	// Cache our transform
	Transform _playerTransform;

	public Animator playerAnim;

	public GameObject firingJoystick;

	/// <summary>
	/// Used as the t of Quaternion.Lerp, which clamps t to 0..1, so the default of 2 snaps straight
	/// to the target rotation each frame.
	/// </summary>
	public float ROTATE_SPEED = 2f;
	public float movementSpeed = 5f;
	/// <summary>
	/// Compared with the raw stick vector's length: with the default 1, a stick at (0.8, 0.8) gives
	/// about 1.13 and sets State 1, while (1, 0) gives exactly 1 and stays at State 0.
	/// </summary>
	public float runThreshold = 1f;
	public Transform characterControllerCenterSource;
	public Vector3 centerFixOffset;

	public bool isDead = false;

	public WeaponCollisionCheck[] weapons;
	public Follow CameraFollowObject;
	public AttackAnimationEventReciever eventReceiver;
	public bool playerHasGun;
	public GameObject laser;
	public GameObject spearButton;
	public GameObject mobile;

	private float x_axis;
	private float y_axis;
	private float x_prev;
	private float y_prev;
	/// <summary>
	/// While false, its default, stick values under 0.2 on both axes are treated as no movement.
	/// </summary>
	private bool lerp_stop;
	/// <summary>
	/// Smoothed speed fed to the Translate or walkInTruck animator float.
	/// </summary>
	private float prev_Value;

	/// <summary>
	/// Level gating: levels up to 3 hide the firing stick and gun, levels from 4 show the firing
	/// stick.
	/// </summary>
	void Start()
	{

		if (Constants.donkeyLevel == Constants.Selected_Level) {
			paintDrum.SetActive (true);
			paintStick.SetActive (true);
		}

		if (Constants.Selected_Level <= 3) {
			firingJoystick.gameObject.SetActive (false);
			if (gun != null) {
				gun.SetActive (false);
			}
		} 

		if (Constants.Selected_Level >= 4) {
			firingJoystick.gameObject.SetActive (true);
		}

		// Needs an object tagged PullPushSound with an AudioSource, otherwise this throws and the
		// caching below never runs.
		pull_sink = GameObject.FindGameObjectWithTag("PullPushSound").GetComponent<AudioSource>();

		// Cache the character controller and the main camera
		_characterController = GetComponent<CharacterController>();
		// Camera.main needs a camera tagged MainCamera; CommonMovementMethod uses this transform
		// every frame.
		_mainCameraTransform = Camera.main.GetComponent<Transform>();
		_transformCache = GetComponent<Transform>();
		_playerTransform = transform;
	}



	/// <summary>
	/// Both the global flag and JamJoystick are set: the flag makes Update treat firing as
	/// released, and JamJoystick zeros the movement axes.
	/// </summary>
	public void EnableControls()
	{
		Constants.enableControls = true;
		JamJoystick = false;
	}
	public void DisableControls()
	{
		Constants.enableControls = false;
		JamJoystick = true;
	}

	/// <summary>
	/// Controls come back 2 s later through a by-name Invoke of EnableControls.
	/// </summary>
	public void throwBasketFn()
	{
		Invoke ("EnableControls", 2f);
	}

	/// <summary>
	/// Makes fireController.Delay run once per firing press; it is cleared when the firing stick is
	/// released or controls are disabled.
	/// </summary>
	private bool isLock = false;



	void Update()
	{		
		// Nothing is read while attacking or dead, so animator floats keep whatever values they
		// last had.
		if (isAttacking || isDead) {
			return;
		}
		x_axis = CnControls.CnInputManager.GetAxis ("Horizontal");
		y_axis = CnControls.CnInputManager.GetAxis ("Vertical");

		float FirX, FirY;
		FirX = CnControls.CnInputManager.GetAxis ("FiringX");
		FirY = CnControls.CnInputManager.GetAxis ("FiringY");


		// Only an exactly centred firing stick takes this reset path, while the release test
		// further down uses a 0.2 dead zone.
		if (FirX != 0 || FirY != 0) {
		} else {
			if (hasFireThrower) {
				if (gun != null) {
					gun.SetActive (false);
				}
			} else {
				if (gun != null) {
					gun.SetActive (false);
				}
			}
			Constants.isGunStraight = false;

			if (firingSound != null) {
				firingSound.mute = true;
			}

			playerAnim.SetBool ("fire", false);
		}

		// Camera following is turned on every frame and turned off again below when the player
		// stands still.
		CameraFollowObject.State = Follow.ObjecState.ENABLED;
		if (playerHasGun) {
			FiringJoyStickControl ();
		} 

		if (JamJoystick) {
			x_axis = y_axis = 0;
		}
   // && binds tighter than ||, so this reads as (both firing axes under 0.2) or controls disabled;
   // for example FirX 0.1 and FirY 0.5 counts as firing.
   if (Mathf.Abs(FirX) < 0.2f && Mathf.Abs(FirY) < 0.2f || !Constants.enableControls )  {
			FirX = 0;
			FirY = 0;
			is_firing = false;
			Constants.playerHasGun = false;
			Constants.is_playerFiring = false;
			isLock = false;
			if (isThrowingFire) {
				isThrowingFire = false;
				fireThrower.stopFire ();
			}

			// The isInfiringState toggle makes the bat reappear once when firing stops, not on
			// every idle frame.
			if (Constants.Selected_Level >= Constants.batLevel && Constants.isInfiringState) {
					Constants.isInfiringState = false;
					bat.SetActive (true);
				}

			if (hasFireThrower) {
				fireGun.SetActive (false);
			} else {
				if (gun != null) {
					gun.SetActive (false);
				}
			}
		} else {
			// Runs only while the animator's fire bool is false, which is cleared at the
			// centred-stick reset above, so this setup happens once at the start of a firing
			// press.
			if (!playerAnim.GetBool ("fire")) {

				if (hasFireThrower) {
					fireGun.SetActive (true);
				} else {
					gun.SetActive (true);
				}
				spearButton.SetActive (false);
				playerAnim.SetBool ("fire", true);
				// On the bank level the timer is shown only once, guarded by
				// Constants.isTimerShown.
				if (Constants.Selected_Level == Constants.bankLevel) {
					if (!Constants.isTimerShown) {
						Constants.isTimerShown = true;
						ShowTimer ();
					}
				}
				CivilianHandsUp ();
			}
			if (Constants.Selected_Level >= Constants.batLevel && !Constants.isInfiringState) {
					Constants.isInfiringState = true;
					bat.SetActive (false);
				}
				
			
			Constants.is_playerFiring = true;
			// Guns call Delay once per press and then fireBullets every frame; the fire thrower
			// skips Delay and calls throwFire every frame instead.
			if (!isLock && hasFireThrower == false) {
				isLock = true;
				fireController.Delay ();
			}
			if (hasFireThrower) {
				isThrowingFire = true;
				fireThrower.throwFire ();
			} else {
				fireController.fireBullets ();
			}
			Constants.playerHasGun = true;
			is_firing = true;
	
			if (Constants.Selected_Level == 6) {
				Constants.gunFireRotateTutorial = 1;
			}
		}
		// Movement dead zone: (0.15, 0.1) becomes (0, 0), while (0.15, 0.3) passes through
		// unchanged because only one axis must reach 0.2.
		if (Mathf.Abs (x_axis) < 0.2f && Mathf.Abs (y_axis) < 0.2f && !lerp_stop) {
			x_axis = 0;
			y_axis = 0;
		} else {
			x_prev = x_axis;
			y_prev = y_prev;

			
		}
		Vector3 joyStickFiring = new Vector3(FirX,0,FirY);
		Vector3 movement = new Vector3 (x_axis, 0, y_axis);
		// Constants.playerHasGun was set just above this frame, so while firing the body faces the
		// firing stick instead of the movement stick.
		if (!Constants.isHangingWithObject) {
			if (!Constants.playerHasGun) {
				CommonMovementMethod (movement);
			} else {
				if (Constants.gunFireTutorial != 2) {
					Constants.gunFireTutorial = 2;
				}
				CommonMovementMethod (joyStickFiring);
			}

			// The tutorial flag clears only when both axes are non-zero at once.
			if (Constants.isBlackScreenTutorial1 == true) {
				if (x_axis != 0 && y_axis != 0) {
					Constants.isBlackScreenTutorial1 = false;

				}	
			}
			// Standing still also stops the footsteps and disables camera following.
			if (movement.magnitude > runThreshold) {
				playerAnim.SetInteger ("State", 1);
			} else {
				footsteps.Stop ();
				playerAnim.SetInteger ("State", 0);
				CameraFollowObject.State = Follow.ObjecState.DISABLED;
			}
			if (interval % 10 == 0) {
				float movement_max_val =  Mathf.Abs(movement.z)>Mathf.Abs(movement.x) ?  Mathf.Abs(movement.x) : Mathf.Abs(movement.z);
				// Planar stick length; for example (0.6, 0.8) gives 1.0.
				movement_max_val = Mathf.Sqrt (movement.z * movement.z + movement.x * movement.x);

				// Lengths between 0 and 0.4 are snapped to 0, so a light push leaves the character
				// idle.
				if(movement_max_val > 0.0F && movement_max_val < 0.4f)
				{
					movement_max_val = 0;
				}

				if(!Constants.inTruck)
				{
					// Target speed is length × 6, so 0.5 aims at 3.0; with the default lerpFactor
					// of 1 the value jumps straight to the target, and a full push of 6 is capped
					// to 5.9 below.
					prev_Value = Mathf.Lerp (prev_Value, movement_max_val * 6f, lerpFactor);
		
					if (prev_Value > 5.9f) {
						prev_Value = 5.9f;
					}
				
					// Pushing hard enough to reach 4 while seated and allowed to stand starts the
					// stand-up; movement stays jammed until PlayerStandUp releases it 1.5 s later.
					if(prev_Value >= 4.0f && Constants.isPlayerSittingOnChair == true && Constants.canStandUp)
					{
						JamJoystick = true;
						StartCoroutine (PlayerStandUp ());
						prev_Value = 0.0f;
					}
				

					if(!Constants.isPlayerDizzy)
					{
						playerAnim.SetFloat ("Translate", prev_Value);
					}
				}
				else
				{
					// In the truck the same smoothing drives walkInTruck, without the 5.9 cap.
					prev_Value = Mathf.Lerp (prev_Value, movement_max_val * 6f, lerpFactor);
					playerAnim.SetFloat ("walkInTruck", prev_Value);
				}

			}

		} else {

			if(Constants.isladder){
				
				if (interval % 10 == 0) {
					float Ymove;
					Ymove = y_axis;

					// Vertical input in [0, 0.2) counts as none, while any negative value, even
					// -0.1, counts as movement.
					if(Ymove<0.2 && Ymove>=0){
						Ymove=0;
						// After these three assignments everything is frozen except Y position, so
						// the body holds its place and rotation but can still move vertically.
						gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
						gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
						gameObject.GetComponent<Rigidbody>().constraints = gameObject.GetComponent<Rigidbody>().constraints & ~RigidbodyConstraints.FreezePositionY;
					}
					else{
						// While moving on the ladder, only rotation is frozen so the body can
						// travel.
						gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
						gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
					}
					// The ladder tutorial level ignores downward input.
					if(Constants.Selected_Level == Constants.ladderTutorialLevel && Ymove < 0)
					{
						Ymove = 0;
					}

					playerAnim.SetFloat ("MoveWithLadder", Ymove * 6f);
				}
			}
			else if(Constants.isPipeClimb){
				if (interval % 10 == 0) {
					float Ymove;
					Ymove = y_axis;
					// At rest on a pipe, climbing down keeps position free so the body can
					// descend, otherwise FreezeAll holds it in place.
					if (Ymove >= 0 && Ymove < .2f) {
						Ymove = 0;
						if (Constants.isClimbingDown) {
							gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
							gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotation;
						} else {
							gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;

						}
					} else {
						gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
						gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotation;
					}
					if (Constants.Selected_Level == Constants.pipeTutorialLevel && Ymove < 0) {
						Ymove = 0;
					}
					// The climb tutorial on level 2 allows only upward motion in step 1 and only
					// downward motion in step 2 when isLion is false; any other input freezes the
					// body and sets the climb speed to 0.
					if (Constants.Selected_Level == 2 && PreferenceManager.getClimbTutorial() == 0){
						if(tutorialScripts.climbStep == 1 && Ymove >= 0)
						{
							playerAnim.SetFloat ("MoveWithPipes", Ymove * 6f);
						}
						else if(tutorialScripts.climbStep == 2 && Ymove <= 0 && !tutorialScripts.isLion)
						{
							playerAnim.SetFloat ("MoveWithPipes", Ymove * 6f);
						}
						else{
							gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
							playerAnim.SetFloat ("MoveWithPipes", Ymove * 0f);
						}
					}else{
						playerAnim.SetFloat ("MoveWithPipes", Ymove * 6f);
					}
				}
			}
		}
	}
		/// <summary>
		/// Until this finishes, JamJoystick keeps Update from moving the player off the chair.
		/// </summary>
		IEnumerator PlayerStandUp()
		{
			playerAnim.SetTrigger ("PlayerStandUp");
			yield return new WaitForSeconds (1.5f);
			JamJoystick = false;
			Constants.isPlayerSittingOnChair = false;

		}

 	/// <summary>
 	/// gun must be assigned, since these two calls do not check it for null.
 	/// </summary>
 	public void EnableGun()
    {
        gun.SetActive(true);
    }

    public void DisableGun()
    {
        gun.SetActive(false);
    }

    /// <summary>
    /// Maps a 2D input onto the ground plane by moving its y into z.
    /// </summary>
    void MoveWithEvent(Vector3 inputMovement)
    {
        Vector3 movement = new Vector3(inputMovement.x, 0, inputMovement.y);
        CommonMovementMethod(movement);
    }

    /// <summary>
    /// Turns stick input into a camera-relative ground direction: with the camera facing world +X,
    /// pushing the stick up gives world +X. A zero stick stays zero after Normalize, so
    /// RotateCoroutine does nothing.
    /// </summary>
    void CommonMovementMethod(Vector3 movement)
    {
        movement = _mainCameraTransform.TransformDirection(movement);
        movement.y = 0;
        movement.Normalize();

        FaceDirection(movement);

    }

	public AudioSource firingSound;


	public GameObject gun;
	public GameObject fireGun;
	/// <summary>
	/// Degrees added to the target yaw: Rotation_offset while firing outside sneak mode,
	/// joyStickOffset otherwise.
	/// </summary>
	public float Rotation_offset;
	public float joyStickOffset;

	private float lastX=0,lastY=0;

	public bool ifSneakMode;

    /// <summary>
    /// Turns toward dir until forward is close to it; for unit vectors a squared difference of 0.2
    /// means cos θ = 0.9, about 26 degrees.
    /// </summary>
    public IEnumerator FireRotation(Vector3 dir)
    {
        Quaternion lookDir = Quaternion.LookRotation(dir);
        do
        {
            _playerTransform.rotation = Quaternion.Lerp(_playerTransform.rotation, lookDir, ROTATE_SPEED);

            yield return null;
        }
        while ((dir - _playerTransform.forward).sqrMagnitude > 0.2f);
    }

	/// <summary>
	/// The string forms of StopCoroutine and StartCoroutine must be used together, because a
	/// coroutine is only stopped by name if it was started by name; this keeps one rotation running
	/// when Update calls this every frame.
	/// </summary>
	public void FaceDirection(Vector3 direction)
    {
        StopCoroutine("RotateCoroutine");
        StartCoroutine("RotateCoroutine", direction);
    }

    /// <summary>
    /// Each pass rebuilds the target from direction plus the chosen yaw offset, lerps toward it,
    /// and waits a frame.
    /// </summary>
    IEnumerator RotateCoroutine(Vector3 direction)
    {
        if (direction != Vector3.zero)
        {
            Quaternion lookDir = Quaternion.LookRotation(direction);
        
            do
            {

                lookDir = Quaternion.LookRotation(direction);
                if (ifSneakMode == false && is_firing == true)
                {
						lookDir.eulerAngles = new Vector3 (lookDir.eulerAngles.x, lookDir.eulerAngles.y + Rotation_offset, lookDir.eulerAngles.z);
                }
                else {
					lookDir.eulerAngles = new Vector3 (lookDir.eulerAngles.x, lookDir.eulerAngles.y + joyStickOffset, lookDir.eulerAngles.z);
                }

					_playerTransform.rotation = Quaternion.Lerp(_playerTransform.rotation, lookDir, ROTATE_SPEED);

					yield return null;

            }
            while ((direction - _playerTransform.forward).sqrMagnitude > 0.2f);
        }
    }

	/// <summary>
	/// Uses hand component 3 as the weapon, hides the blackScreen of the object named Tutorial,
	/// which must exist, and locks movement through isAttacking. Button colliders are disabled,
	/// EnableButtons ends the move 1 s later, and EnableSuperMove reactivates the button about 10 s
	/// later.
	/// </summary>
	public void OnSuperMoveStart()
    {
        int component = 3;
        gameObject.GetComponent<AttackAnimationEventReciever>().enableComponent(component);
        gameObject.GetComponent<AttackAnimationEventReciever>().weapon = gameObject.GetComponent<AttackAnimationEventReciever>().playerHandComponents[component].GetComponent<WeaponCollisionCheck>();
        GameObject.Find("Tutorial").GetComponent<tutorialScripts>().blackScreen.SetActive(false);
        isAttacking = true;
        UpdateAttackStateMachine();
        playerAnim.SetInteger("AttackType", 3);
        Invoke("EnableButtons", 1);
        if (ComboButton.activeSelf)
        {
            ComboButton.GetComponentInChildren<BoxCollider>().enabled = false;
        }
        if (PunchButton.activeSelf)
        {
            PunchButton.GetComponentInChildren<BoxCollider>().enabled = false;
        }
        SuperMoveButton.GetComponentInChildren<BoxCollider>().enabled = false;
        StartCoroutine(EnableSuperMove());
        playerjoystick.enabled = false;
        HandAnim.SetActive(false);
        superMoveSound.Play();
    }
    

    /// <summary>
    /// Ends the super move first, then restores only the buttons and joystick whose objects are
    /// active.
    /// </summary>
    public void EnableButtons()
    {
        OnSuperMoveEnd();
        if (ComboButton.activeSelf)
        {
            ComboButton.GetComponentInChildren<BoxCollider>().enabled = true;
        }
        if (PunchButton.activeSelf)
        {
            PunchButton.GetComponentInChildren<BoxCollider>().enabled = true;
        }
        if (playerjoystick.gameObject.activeSelf)
        {

            playerjoystick.enabled = true;
        }
    }

    /// <summary>
    /// Clearing isAttacking lets Update read input again; the component is enabled again in case
    /// something disabled it.
    /// </summary>
    public void OnSuperMoveEnd()
    {
        isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal", 0);
        playerjoystick.enabled = true;
        gameObject.GetComponent<Controller3DExample>().enabled = true;

    }

	public bool is_sink_in_hand;
	public GameObject sinktohide;

	/// <summary>
	/// Runs 1 s after OnPull. A held sink is snapped to the BrokenSink-tagged object's pivot with
	/// position freed, then thrown by OnSinkPullEnd 2 s later.
	/// </summary>
	public void OnSinkPullStart()
    { 
        OnPullEnd();
        if (is_sink_in_hand == true)
        {
            sinktohide.transform.parent = GameObject.FindGameObjectWithTag("BrokenSink").transform;
            sinktohide.transform.localPosition = Vector3.zero;
            sinktohide.transform.localRotation = Quaternion.identity;
            sinktohide.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            sinktohide.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
            Invoke("OnSinkPullEnd", 2);
            
        }
    }
    /// <summary>
    /// The sound plays only when the sink is in hand, but OnSinkPullStart is always scheduled so
    /// the pull flag gets cleared.
    /// </summary>
    public void OnPull()
    {
        playerAnim.SetTrigger("Pull");
        Constants.PullButtonPressed = true;
        if (is_sink_in_hand)
        {
            pull_sink.Play();
        }
        Invoke("OnSinkPullStart", 1);
        
    }
    /// <summary>
    /// The push flag stays set for 2 s and is then cleared by OnPushEnd.
    /// </summary>
    public void OnPush()
    {
        playerAnim.SetTrigger("Push");
        Constants.PushButtonPressed = true;
        Invoke("OnPushEnd", 2);
    }

    public void OnPushEnd()
    {
        Constants.PushButtonPressed = false;
    }

    public void OnPullEnd()
    {
        Constants.PullButtonPressed = false;
    }


    /// <summary>
    /// Navigation and joystick are off while a 3 s tween lifts the body 0.5 units; climbforward
    /// continues from there.
    /// </summary>
    public void OnClimb()
    {
        gameObject.GetComponent<NavMeshAgent>().enabled = false;
        playerjoystick.enabled = false;
        playerAnim.SetTrigger("Climb");
        LeanTween.moveLocalY(gameObject, gameObject.transform.localPosition.y + .5f, 3f);
        StartCoroutine(climbforward());
    }
    /// <summary>
    /// Waits out the 3 s lift, turns to ClimbDownPoint's yaw in 0.5 s, then starts a 1 s move and
    /// re-enables the agent and joystick as soon as the move begins, not when it ends.
    /// </summary>
    public IEnumerator climbforward()
    {
        yield return new WaitForSeconds(3f);
        LeanTween.rotateY(gameObject, ClimbDownPoint.rotation.eulerAngles.y, .5f);
        yield return new WaitForSeconds(.5f);
        LeanTween.move(gameObject, ClimbDownPoint.position, 1f);
        gameObject.GetComponent<NavMeshAgent>().enabled = true;
        playerjoystick.enabled = true;
    }
    public void OnWrench()
    {
        playerAnim.SetTrigger("Wrench");
    }

    /// <summary>
    /// The file animation only plays inside the door collider while file cuts remain.
    /// </summary>
    public void OnFile()
    {
        if (Constants.InDoorCollider == true && Constants.FileCutRemains > 0)
        {
            playerAnim.SetTrigger("File");
        }
    }

    public void HitWithRod()
    {
        playerAnim.SetTrigger("Rod");
    }

    /// <summary>
    /// Set again by each clearFireWithExtinguisher call, so a restart within stopFire's 0.5 s delay
    /// keeps the extinguisher on.
    /// </summary>
    private bool fireExtinguisher_lock = false;
    private bool fireExtDecreasing;
    public BoxCollider temp;
    public AudioSource superMoveSound;

    /// <summary>
    /// Loops once a second until stopFireWithExtinguisher clears the flag; each call starts its own
    /// loop, and they all end together.
    /// </summary>
    IEnumerator decreaseExtinguisherCapacity()
    {
        fireExtDecreasing = true;
        while (fireExtDecreasing)
        {
            yield return new WaitForSeconds(1);
        }
    }

    public void setFireExtinguisherCapacity()
    {
    }

    /// <summary>
    /// Uses hand component 0 and enables the temp collider while spraying.
    /// </summary>
    public void clearFireWithExtinguisher()
    {
        StartCoroutine(decreaseExtinguisherCapacity());
        playerAnim.SetFloat("IdelEmptyHandorNot", 0);
        int component = 0;
        gameObject.GetComponent<AttackAnimationEventReciever>().enableComponent(component);
        playerAnim.SetBool("clearFireWithExtinguisher", true);
        temp.enabled = true;
        fireExtinguisher_lock = true;
    }

    public void stopFireWithExtinguisher()
    {
        fireExtDecreasing = false;
        fireExtinguisher_lock = false;
        Invoke("stopFire", 0.5f);
    }

    /// <summary>
    /// Does nothing if spraying restarted during the 0.5 s delay.
    /// </summary>
    private void stopFire()
    {
        if (!fireExtinguisher_lock)
        {
            temp.enabled = false;
            eventReceiver.disable_fire_exting_E();
            playerAnim.SetBool("clearFireWithExtinguisher", false);
            eventReceiver.disable_fire_exting_E();
        }
    }

    /// <summary>
    /// Uses hand component 1; stopFireWithHose reverses the animator bool.
    /// </summary>
    public void clearFireWithHose()
    {
        playerAnim.SetFloat("IdelEmptyHandorNot", 0);
        int component = 1;
        gameObject.GetComponent<AttackAnimationEventReciever>().enableComponent(component);
        playerAnim.SetBool("clearFireWithHose", true);
    }

    public void stopFireWithHose()
    {
        playerAnim.SetBool("clearFireWithHose", false);
        eventReceiver.disable_fire_hose_E();
    }

    public void OnJump()
    {
        playerAnim.SetTrigger("Jump");
    }

    public void HitWithHammer()
    {
        playerAnim.SetTrigger("Hammer");
    }

	public GameObject DoorToUnlock;

    /// <summary>
    /// Does not jam the joystick itself, but releases it 5 s later.
    /// </summary>
    public void StartHacking()
    {
        playerAnim.SetTrigger("enterdoorcode");
        StartCoroutine(StopHacking());
    }

    IEnumerator StopHacking()
    {
        yield return new WaitForSeconds(5);
        JamJoystick = false;
    }

    /// <summary>
    /// Only acts when DoorToUnlock is assigned; the door is freed 3 s later.
    /// </summary>
    public void OnDoorUnlocked()
    {

        if (DoorToUnlock != null)
        {
            StartCoroutine(DoorUnlocked(DoorToUnlock.gameObject));
            playerAnim.SetTrigger("File");
        }

    }

    /// <summary>
    /// Frees the door's rigidbody and releases the joystick, then opens the DoorToUnlock field,
    /// which is read again after the 3 s wait rather than taken from the door parameter.
    /// </summary>
    IEnumerator DoorUnlocked(GameObject door)
    {
        yield return new WaitForSeconds(3f);
        if (Constants.Selected_Level == Constants.KeyTutorialLevel)
        {
            Constants.tutorialIncremental++;
        }
        door.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        unloack_door_sound = door.GetComponent<AudioSource>();
        Constants.firsttimedoorunlocked = true;
        JamJoystick = false;
        StartCoroutine(OpenLockerDoor(DoorToUnlock));
    }

	/// <summary>
	/// Eases the door's yaw toward -90 each frame using Time.deltaTime as the fraction, until the
	/// read-back yaw falls between 89 and 91. lerpCoBool and lockBool are shared with
	/// MoveCamBehindPlayer, so running both at once lets one end the other's loop.
	/// </summary>
	IEnumerator OpenLockerDoor(GameObject door)
	{
		yield return new WaitForSeconds(1f);
		
		if(lockBool)
		{
			while(lerpCoBool)
			{
				Vector3 val = door.transform.eulerAngles;
				val = new Vector3(val.x,Mathf.LerpAngle(val.y,-90f,Time.deltaTime),val.z);
				door.transform.eulerAngles = val;
				Vector3 rot = door.transform.eulerAngles;
				if(rot.y >= 89f)
				{
					if(door.transform.eulerAngles.y <= 91f )
					{
						lerpCoBool = false;
					}
				}
				yield return new WaitForEndOfFrame();
			}
			lerpCoBool = true;
		}
		
		yield return null;
	}

    /// <summary>
    /// Turns the sink solid again, detaches it, pushes it forward from the player with a force of
    /// 2000, and turns on gravity.
    /// </summary>
    public void OnSinkPullEnd()
    {
        sinktohide.GetComponent<Collider>().isTrigger = false;
        sinktohide.transform.parent = null;
        sinktohide.GetComponent<Rigidbody>().AddForce(transform.forward * 2000);
        sinktohide.GetComponent<Rigidbody>().useGravity = true;
        is_sink_in_hand = false;
    }

	private int AttackID=1;

    /// <summary>
    /// Uses hand component 2 and AttackType 0, and only acts when an animator is assigned.
    /// </summary>
    public void OnAtackStart()
    {
        if (playerAnim)
        {
            playerAnim.SetFloat("IdelEmptyHandorNot", 1);
            int component = 2;
            gameObject.GetComponent<AttackAnimationEventReciever>().enableComponent(component);
            isAttacking = true;
            UpdateAttackStateMachine();
            playerAnim.SetInteger("AttackType", 0);
        }
    }

    /// <summary>
    /// Every tap is counted, but the attack starts only when Constants.AttackEnabled is set.
    /// </summary>
    public void OnStabAtackStart()
    {
        no_of_taps = no_of_taps + 1;
        if (Constants.AttackEnabled)
        {
            int attcakID = 0;
            isAttacking = true;
            UpdateAttackStateMachine();

            attcakID = 5;
            playerAnim.SetInteger("AttackType", attcakID);
            no_of_taps = 0;
        }
    }

    /// <summary>
    /// Does nothing unless a KillEnemyRange below the animator has an enemy in range; otherwise the
    /// enemy is killed as strangled.
    /// </summary>
    public void OnStrangleAtackStart()
    {
        if (playerAnim.gameObject.GetComponentInChildren<KillEnemyRange>().EnemyInKillRange != null)
        {
            isAttacking = true;
            UpdateAttackStateMachine();
            playerAnim.SetInteger("AttackType", 6);
            playerAnim.gameObject.GetComponentInChildren<KillEnemyRange>().KillEnemy(KillEnemyRange.STRANGLED);
        }
    }

    /// <summary>
    /// Each start below sets isAttacking, which stops Update; the matching end must be called, or
    /// the player stays locked.
    /// </summary>
    public void OnKickAtackStart()
    {
        isAttacking = true;
        UpdateAttackStateMachine();
        playerAnim.SetInteger("AttackType", 1);
    }
    public void OnKickAtackEnd()
    {
        isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal", 0);
    }
    public void OnAtackEnd()
    {
        isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal", 0);
    }

    public void OnStrangleAtackEnd()
    {
        isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal", 0);
    }

    public void OnDownDefenseStart()
    {
        isAttacking = true;
        UpdateAttackStateMachine();
        playerAnim.SetInteger("AttackType", 2);
    }
    public void OnDownDefenseEnd()
    {
        isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal", 0);
    }

    /// <summary>
    /// Random.Range with ints excludes the maximum, so it gives 0 to 99; 51 of those 100 values
    /// return 4 and 49 return 1.
    /// </summary>
    public int RandomKick()
    {
        if (Random.Range(0,100) <= 50)
        {
            return 4;
        }
        else
        {
            return 1;
        }
    }

    /// <summary>
    /// The loop runs 101 times with 0.1 s waits, about 10.1 s, before the super move button's
    /// collider is turned back on.
    /// </summary>
    IEnumerator EnableSuperMove()
    {
        int count = 0;
        float value = 1.0f;
        while (count <= 100)
        {
            value -=0.01f;
            count++;
            yield return new WaitForSeconds(.1f);
        }
        if (SuperMoveButton != null)
        {
            if (SuperMoveButton.activeSelf == true)
            {
                if (SuperMoveButton.GetComponentInChildren<BoxCollider>() != null)
                {
                    SuperMoveButton.GetComponentInChildren<BoxCollider>().enabled = true;
                }
            }
        }
    }

    void UpdateAttackStateMachine()
    {
        playerAnim.SetBool("Attacking", isAttacking);
    }

    /// <summary>
    /// Disabled during climbs and super moves, then enabled again when they end.
    /// </summary>
    public CNJoystick playerjoystick;

    public void ReleaseJoystick()
    {
        JamJoystick = false;
    }

    /// <summary>
    /// While jammed, Update keeps easing Translate toward 0 as well.
    /// </summary>
    public void StopPlayerAnim()
    {
        JamJoystick = true;
        playerAnim.SetFloat("Translate", 0);
    }

    public void WinAnim()
    {
        JamJoystick = true;
        playerAnim.SetTrigger("playerVictory");
    }

    public void ReLivePlayerAnim()
    {
        JamJoystick = false;
    }
  /// <summary>
  /// Starts outside 1 to 3, so the first pick never counts as a repeat.
  /// </summary>
  int lastAnim = 9; 
    /// <summary>
    /// Random.Range(1,4) gives 1, 2 or 3; a repeat moves 1 to 2, 2 to 3 and 3 to 1, so the same
    /// idle never plays twice in a row. Reset clears it after 0.4 s, so it acts as a pulse.
    /// </summary>
    public void ChangeIdelAnim()
	{
		int val = Random.Range(1,4);
        if (lastAnim != val)
        {
            lastAnim = val;

        }
        else
        {
            if (val == 1)
            {
                val++;
            }
            else if(val == 2)
            {
                val++;
            }
            else if(val == 3)
            {
                val = 1;
            }
            lastAnim = val;
        }
		playerAnim.SetInteger("idleAnim",val);
		Invoke("Reset",0.4f);
	}

	public void Reset()
	{
		playerAnim.SetInteger("idleAnim",0);
	}

	public void ChangeAnimDelay()
	{
		Invoke("ChangeIdelAnim", 0.6f);
	}

	/// <summary>
	/// Hides the torch only while it is in use and no other tool is already marked in use;
	/// enableTorchModule reverses this.
	/// </summary>
	public void disableTorchModule()
	{
		if(Constants.isTourchUsing == true && !Constants.isUsingOtherComponent)
		{
			Torch.SetActive(false);
			Constants.isUsingOtherComponent = true;
			playerAnim.SetBool("isHoldingTourch",false);
		}
	}

	public void enableTorchModule()
	{
        if (Constants.isTourchUsing == true)
        {
            Constants.isUsingOtherComponent = false;
            playerAnim.SetBool("isHoldingTourch", true);
            Torch.SetActive(true);
        }
	}

	public void ThrowSpearDisable()
	{
	}

	/// <summary>
	/// TeacherLeaveRoom runs 2 s later by name.
	/// </summary>
	public void PlayerPhonePose()
	{
		
		playerAnim.SetTrigger("phonePose");
		Invoke("TeacherLeaveRoom",2.0f);
	}

	/// <summary>
	/// At 1, the speed smoothing in Update jumps straight to its target.
	/// </summary>
	public float   lerpFactor = 1.0f;
	private bool lerpCoBool = true;
	private bool  lockBool = true;

	public Transform ClimbDownPoint;
	/// <summary>
	/// After 1 s, eases the CameraPivot-tagged object's yaw toward 120 by Time.deltaTime of the
	/// remaining angle each frame, so at 60 fps a turn from 0 first moves about 2 degrees, until
	/// yaw is within 119 to 121.
	/// </summary>
	public IEnumerator   MoveCamBehindPlayer()
	{
		lockBool = true;
		lerpCoBool = true;

		yield return new WaitForSeconds(1f);
		
		if(lockBool)
		{
			GameObject focusObj = GameObject.FindGameObjectWithTag("CameraPivot");
			while(lerpCoBool)
			{
				Vector3 val = focusObj.transform.eulerAngles;
				val = new Vector3(val.x,Mathf.LerpAngle(val.y,120f,Time.deltaTime),val.z);
				focusObj.transform.eulerAngles = val;
				if(val.y >= 119f && val.y <= 121f)
				{
					lerpCoBool = false;
				}
				yield return new WaitForEndOfFrame();
			}
			lerpCoBool = true;
		}
		
		yield return null;
	}

	/// <summary>
	/// Needs an EnemyPetrol in the scene; the first one found is enabled.
	/// </summary>
	public void TeacherLeaveRoom()
	{
        EnemyPetrol school_Teacher = FindObjectOfType < EnemyPetrol>();
        school_Teacher.enabled = true;
    }

    public void StopDance()
    {
        playerAnim.SetBool("ChangeColth", false);
    }
    public void ChangeClothDance()
    {
        playerAnim.SetBool("ChangeColth", true);
    }

    /// <summary>
    /// Each civilian with health above 1 gets civilianAlert 1 or 2, since the maximum of 3 is
    /// excluded, and its sightviewSprite child hidden; each civilian needs a HealthController and
    /// that child.
    /// </summary>
    public void CivilianHandsUp()
    {
        enemiesType = FindObjectsOfType<EnemiesType>();
        for (int i = 0; i < enemiesType.Length; i++)
        {
            int CivilianAlert = Random.Range(1, 3);
            if (enemiesType[i].isCivilian && enemiesType[i].gameObject.GetComponent<HealthController>().health > 1 && enemiesType[i].gameObject.GetComponent<HealthController>().health > 1)
            {
                enemiesType[i].gameObject.GetComponent<Animator>().SetInteger("civilianAlert", CivilianAlert);
                enemiesType[i].gameObject.transform.FindChild("sightviewSprite").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The HUD timer coroutine runs on this object, so deactivating the player's GameObject stops
    /// it.
    /// </summary>
    public void ShowTimer()
    {
        Timer.SetActive(true);
        StartCoroutine(HUD.startTimer());
    }

    /// <summary>
    /// Cash is shown only on the bank level; the hands are shown on every level.
    /// </summary>
    public void EnableRobberyHand()
    {
        EnableCash();
        robberyLeftHand.SetActive(true);
        robberyRightHand.SetActive(true);
    }

    public void DisableRobberyHand()
    {
        DisableCash();
        robberyLeftHand.SetActive(false);
        robberyRightHand.SetActive(false);
    }

    public void EnableCash()
    {
        if (Constants.Selected_Level == Constants.bankLevel)
        {
            cash.SetActive(true);
        }
    }

    public void DisableCash()
    {
        if (Constants.Selected_Level == Constants.bankLevel)
        {
            cash.SetActive(false);
        }
    }
}

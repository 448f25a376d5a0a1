/*
 * Drives a tutorial guard: after a start delay it chases and attacks its target, dodges if smart,
 * or walks to a TV in casual mode. Start caches components, turns the NavMesh agent and patrol
 * back on after one physics step, and starts an endless attack loop. Update sets flags and agent
 * destinations. FixedUpdate raises the alert when the patrol reports contact with the player. The
 * attack coroutine reads isAttacking, which the chase logic or the public hooks set, to fire
 * animator triggers or the gun.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class tutorialAI : MonoBehaviour
{

    /// <summary>
    /// Chooses the attack: taser and punch each fire one animator trigger, stick fires the gun
    /// component, and random picks one of three triggers.
    /// </summary>
    public enum animationType
    {
        punch,
        stick,
        taser,
        random
    }
    /// <summary>
    /// When set, an alert guard outside attack range starts a one-second timer that reports the
    /// target's health to the HUD as a hit; a new timer starts on every fifth chase call while this
    /// holds.
    /// </summary>
    public bool OnPlayerDetectedLevelFail;
    #region Public Variables
    public float RaycastSightDistance = 60f;
    public float AttackThreshold = 2f;
    public float runThreshold = 4f;
    public float movementThreshold = 1f;
    public string Target_Tag = string.Empty;
    public Transform KillPosition;
    public Transform TVposition;
    /// <summary>
    /// Seconds to wait before any behaviour runs. Even with 0, the first Update only advances the
    /// timer.
    /// </summary>
    public float ActivateAfter
    {
        get; set;
    }
    public bool is_prisoner;
    public bool have_gifts;
    public bool have_key;
    public bool have_card;
    public bool have_Gun;
    public bool Droping_Uniform;
    public bool hudOverride;
    public bool isDead;
    /// <summary>
    /// Copied into Target_Tag at start. If it is not the player tag, resetTarget can switch to the
    /// player every frame.
    /// </summary>
    public string PrimaryTarget_Tag;
    public bool isEnabled;
    public animationType type;
    public bool SmartEnemy;
    public float SneakThreshHold;
    /// <summary>
    /// Gates the whole chase routine in Update; the raycast helpers or the inspector set it.
    /// </summary>
    public bool isNeedToChase;
    public GameObject[] RayCastPositions;
    #endregion

    #region Private Variables
    private bool casual_mode;
    #endregion

    #region oldInitialisation


    private NavMeshAgent agent;
    private float DistanceFromPlayer = 100f;
    /// <summary>
    /// Bounds for UpdateScale: hit distances up to 14.5 map onto a sight-line scale from 0.005 to
    /// 1.
    /// </summary>
    private float maximumDistance = 14.5f;
    private float minimumDistanceScale = 0.005f;
    private float maximumDistanceScale = 1f;
    private Vector3 defaultLocation;
    private Vector3 prevLocation;
    public Animator Anim;
    private GameObject player;
    public bool isAlert;
    private EnemyPetrol enemyPetrolController;
    #endregion

    #region methods
    private bool casual_mode_initiated;

    private EnemyShooting enemy_shoot;
    private EnemyGunFire enemy_gun_fire;
    public float bullet_damage;
    public float shambleSpeed;
    private float timer;
    /// <summary>
    /// Call counters that let each raycast helper cast only on every second call.
    /// </summary>
    private int rayCastInterval;
    private int rayCastInterval2;
    public GameObject lineofsight;
    private float minimumDistance;
    /// <summary>
    /// Call counter shared by MoveToTv and OldEnemyBehaviour; it limits animator and attack checks
    /// to every 10th or 5th call.
    /// </summary>
    private int interval;
    public bool isAttacking;
    private int attackID;
    /// <summary>
    /// True while a dodge may start; PlayDodge clears it for one second so dodges cannot chain.
    /// </summary>
    private bool isDadge = true;
    private Coroutine randomAttackRoutine;

    /// <summary>
    /// Needs NavMeshAgent and EnemyPetrol on this object; the stick type also needs EnemyGunFire
    /// and at least one EnemyShooting child, or the [0] index throws.
    /// </summary>
    IEnumerator Start()
    {
        if (type == animationType.stick)
        {
            enemy_gun_fire = gameObject.GetComponent<EnemyGunFire>();
            enemy_shoot = gameObject.GetComponentsInChildren<EnemyShooting>()[0];
        }
        Target_Tag = PrimaryTarget_Tag;
        // player holds the current target, which is not always the player; resetTarget may replace
        // it.
        player = GameObject.FindGameObjectWithTag(Target_Tag);
        agent = gameObject.GetComponent<NavMeshAgent>();
        defaultLocation = gameObject.transform.position;
        prevLocation = defaultLocation;
        agent.enabled = false;
        enemyPetrolController = GetComponent<EnemyPetrol>();
        yield return new WaitForFixedUpdate();
        agent.enabled = true;
        enemyPetrolController.enabled = true;
        randomAttackRoutine = StartCoroutine(RandomAttack());
    }
    #endregion

    /// <summary>
    /// Picks the nearer of the player and the primary-tagged object. A missing primary counts as
    /// 10,000,000 away, so the player wins; e.g. player 6 vs primary 9 picks the player, and 9 vs 6
    /// picks the primary. A player-tagged object must exist, or the distance lookup throws.
    /// </summary>
    private void resetTarget()
    {
        GameObject _player = GameObject.FindWithTag(Constants.TANK3D_TAG_PLAYER);
        float _distance = Vector3.Distance(gameObject.transform.position, _player.transform.position);
        GameObject _primaryTarget = GameObject.FindWithTag(PrimaryTarget_Tag);
        float _primaryDistance = 10000000;
        if (_primaryTarget)
        {
            _primaryDistance = Vector3.Distance(gameObject.transform.position, _primaryTarget.transform.position);
        }
        if (_distance < _primaryDistance)
        {
            Target_Tag = Constants.TANK3D_TAG_PLAYER;
            player = _player;
        }
        else if (_primaryTarget)
        {
            Target_Tag = PrimaryTarget_Tag;
            player = GameObject.FindGameObjectWithTag(Target_Tag);
        }
    }

    void Update()
    {
        // Delay gate: until timer passes ActivateAfter, each frame only adds its time.
        if (timer <= ActivateAfter)
        {
            timer = timer + Time.deltaTime;
            return;
        }

        if (!hudOverride && isEnabled)
        {
            if (PrimaryTarget_Tag != Constants.TANK3D_TAG_PLAYER)
            {
                resetTarget();
            }
            if (isNeedToChase)
            {
                OldEnemyBehaviour();
            }
            // casual_mode_initiated is cleared after one call, so MoveToTv runs once per
            // MovetoTVposition request; the agent keeps its destination, but the turn toward the
            // TV is applied only that once.
            if (casual_mode && casual_mode_initiated)
            {
                MoveToTv();
                casual_mode_initiated = false;
            }
        }
    }
    /// <summary>
    /// TVposition must be set: only the first distance read is guarded, while SetDestination and
    /// LookRotation use it directly.
    /// </summary>
    private void MoveToTv()
    {
        float distance = 0;
        if (TVposition)
        {
            distance = Vector3.Distance(gameObject.transform.position, TVposition.position);
        }
        // Distance moved since the previous call; it becomes the walk blend value.
        float deltaMove = Vector3.Distance(gameObject.transform.position, prevLocation);
        prevLocation = gameObject.transform.position;
        {
            Anim.SetBool("SneakMode", true);
            agent.speed = 1;
        }
        if (agent && agent.enabled)
        {
            agent.SetDestination(TVposition.position);
        }
        float damping = 2.0f;
        Quaternion wantedRotation = Quaternion.LookRotation(TVposition.position - gameObject.transform.position);
        // Slerp by deltaTime*2 turns part of the way each call, about 3% at 60 fps.
        gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, wantedRotation, Time.deltaTime * damping);
        // lets set walk animation
        if (interval % 10 == 0)
        {
            Anim.SetFloat("Translate", deltaMove);
        }
        interval++;
    }
	/// <summary>
	/// Chase logic for each frame: it sets speed by distance and goes home when calm. When alert,
	/// it chases, and every fifth call it chooses attack, dodge, HUD report or approach.
	/// </summary>
	private void OldEnemyBehaviour()
	{
		DistanceFromPlayer = Vector3.Distance(gameObject.transform.position, player.transform.position);
		float deltaMove = Vector3.Distance(gameObject.transform.position, prevLocation);
		prevLocation = gameObject.transform.position;
		// Beyond SneakThreshHold the guard walks at shambleSpeed; within it, the guard sneaks at
		// 0.5.
		if (DistanceFromPlayer > SneakThreshHold)
		{
			Anim.SetBool("SneakMode", false);
			agent.acceleration = 8f;
            agent.speed = shambleSpeed;
		}
		else
		{
			Anim.SetBool("SneakMode", true);
			agent.speed = 0.5f;
		}
		// Guards with patrol points skip this return home.
		if (DistanceFromPlayer > runThreshold && !isAlert && GetComponent<EnemyPetrol>().points.Length == 0)
		{
			// Check default location and set feel idleness
			stopAttack();
			MoveToDefaultLocation();
			Anim.SetFloat("Translate", 0);
		}
		// I am insight or the player made a noise apporoaching him
        if (DistanceFromPlayer <= runThreshold || isAlert)
		{
			// Once set, the alert stays on, because nothing in this class clears isAlert, so the
			// chase continues at any distance.
			isAlert = true;
			if (isAlert)
			{
				Color color = Color.red;
				color.a = 0.4f;
				if (lineofsight != null)
				{
					lineofsight.GetComponent<tk2dSprite>().color = color;
				}
				if (agent && agent.enabled)
				{
                    Debug.LogError("player pos = " + player.gameObject.tag);
					agent.SetDestination(player.transform.position);
					// Acceleration is randomised between 1 and 5 every frame, so the approach
					// speed is uneven.
					agent.acceleration = Random.Range(1f, 5f);
					Anim.SetBool("IsAngry", false);
				}
				float damping = 2.0f;
				Quaternion wantedRotation = Quaternion.LookRotation(player.transform.position - gameObject.transform.position);
				gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, wantedRotation, Time.deltaTime * damping);
				// lest attack at random intervals
				if (interval % 5 == 0)
				{
					// Inside AttackThreshold the guard marks itself in the dodge area. With
					// Constants.isAttackStart and SmartEnemy set, Random.Range(0,10) > 5 matches
					// 6–9, a 40% dodge chance; otherwise it attacks.
					if (DistanceFromPlayer <= AttackThreshold)
					{
						GetComponent<EnemyController>().isInsideDodgeArea = true;
						// Dodge Or attack
						if (Constants.isAttackStart && SmartEnemy)
						{
							if (Random.Range(0, 10) > 5)
							{
								Dodge();
							}
							else
							{
								isAttacking = true;
								Anim.SetFloat("Translate", deltaMove);
							}
						}
						else
						{
							isAttacking = true;
							Anim.SetFloat("Translate", deltaMove);
						}
					}
					else if (OnPlayerDetectedLevelFail)
					{
						// Started by name, and another one starts on every fifth call while this
						// branch holds.
						StartCoroutine("InSight");
					}
					else
					{
						// Out of range: clears the dodge-area flag and attack state, and sets the
						// walk blend to 1.
						GetComponent<EnemyController>().isInsideDodgeArea = false;
						stopAttack();
						isAttacking = false;
						Anim.SetFloat("Translate", 1);
					}
				}
			}
		}
		interval++;
    }

	/// <summary>
	/// After one second, passes the target's current health to the HUD hit handler. The target
	/// needs a HealthController, and the scene needs a HudScript_old.
	/// </summary>
	IEnumerator InSight()
	{
		yield return new WaitForSeconds(1);
		HealthController hc = player.GetComponent<HealthController>();
		GameObject.FindObjectOfType<HudScript_old>().onPlayerHit(0, hc.health);
	}

	/// <summary>
	/// On each physics step, patrol contact with the player tints the sight sprite red at 40% alpha
	/// and raises the alert that OldEnemyBehaviour keeps.
	/// </summary>
	void FixedUpdate()
    {
        if (lineofsight != null && enemyPetrolController != null)
        {
            // line of sight detect player 
            if (enemyPetrolController.CollideToPlayer)
            {
                Color color = Color.red;
                color.a = 0.4f;
                if (lineofsight != null)
                {
                    lineofsight.GetComponent<tk2dSprite>().color = color;
                }
                isAlert = true;
            }
        }
    }

    /// <summary>
    /// Every second call, casts from the first ray origin toward the target, aimed one unit higher.
    /// The hit distance resizes the sight line, and a hit on the player starts the chase.
    /// </summary>
    private void FindAndRaycastToPlayerSide()
    {
        rayCastInterval++;
        if (rayCastInterval % 2 == 0)
        {
            RaycastHit hit;
            Vector3 dir = player.transform.position - RayCastPositions[0].transform.position;
            if (Physics.Raycast(RayCastPositions[0].transform.position, dir + new Vector3(0, 1, 0), out hit, RaycastSightDistance))
            {
                GameObject target = hit.collider.gameObject;
                Debug.DrawLine(RayCastPositions[0].transform.position, hit.point);
                float distance = Vector3.Distance(RayCastPositions[0].transform.position, hit.point);
                UpdateScale(distance);
                if (target.tag.Equals(Constants.TANK3D_TAG_PLAYER))
                {
                    Color color = Color.red;
                    color.a = 0.4f;
                    if (lineofsight != null)
                    {
                        lineofsight.GetComponent<tk2dSprite>().color = color;
                    }
                    isAlert = true;
                    isNeedToChase = true;
                }

            }
        }
    }
    /// <summary>
    /// Refreshes the target distance, casts straight ahead every second call to size the sight
    /// line, and starts the chase once within runThreshold.
    /// </summary>
    private void RayCastToAllSide()
    {
        if (player != null)
        {
            DistanceFromPlayer = Vector3.Distance(gameObject.transform.position, player.transform.position);
        }
        rayCastInterval2++;
        if (rayCastInterval2 % 2 == 0)
        {
            RaycastHit hit;
            Vector3 direction = transform.forward;
            if (Physics.Raycast(RayCastPositions[0].transform.position, direction, out hit, RaycastSightDistance))
            {
                GameObject target = hit.collider.gameObject;
                Debug.DrawLine(RayCastPositions[0].transform.position, hit.point);
                float distance = Vector3.Distance(RayCastPositions[0].transform.position, hit.point);
                Debug.LogError("distance ======= " + distance);
                UpdateScale(distance);
            }
        }
        if (DistanceFromPlayer <= runThreshold)
        {
            isNeedToChase = true;
        }
    }

    private void UpdateScale(float distance)
    {
        // Maps distance to 0–1 between minimumDistance (left at 0 here) and 14.5. E.g. 7.25 gives
        // 0.5 and a Y scale of 0.5025; anything beyond 14.5 clamps to full scale.
        float t = (distance - minimumDistance) / (maximumDistance - minimumDistance);
        t = Mathf.Clamp01(t);
        Vector3 max = Vector3.one * maximumDistanceScale;
        Vector3 min = Vector3.one * minimumDistanceScale;
        if (lineofsight != null)
        {
            // Only Y is scaled, which stretches the sight-line sprite along one axis.
            lineofsight.transform.localScale = new Vector3(1, Vector3.Lerp(min, max, t).y, 1);
        }
    }
    private void Dodge()
    {
        if (isDadge)
        {
            isDadge = false;
            StartCoroutine(PlayDodge());
        }
    }
    /// <summary>
    /// Fires Dodge on this object's Animator, which need not be Anim, and allows the next dodge
    /// after one second.
    /// </summary>
    IEnumerator PlayDodge()
    {
        gameObject.GetComponent<Animator>().SetTrigger("Dodge");
        yield return new WaitForSeconds(1f);
        isDadge = true;
    }
    /// <summary>
    /// Clears the animator attack state but leaves isAttacking, so RandomAttack keeps firing until
    /// that flag is reset.
    /// </summary>
    private void stopAttack()
    {
        attackID = 0;
        Anim.SetBool("Attacking", false);
    }
    IEnumerator updatePrevLocation()
    {
        yield return new WaitForSeconds(1f);
        prevLocation = gameObject.transform.position;
    }
    /// <summary>
    /// Runs until stopRandomAttack. While isAttacking is set and the guard is not dead, it fires
    /// the attack for its type and sets Attacking with AttackID 0 or 1, then waits.
    /// </summary>
    IEnumerator RandomAttack()
    {
        while (true)
        {
            if (isAttacking && !isDead)
            {
                if (type == animationType.taser)
                {
                    Anim.SetTrigger("TriggerAttack");
                }
                else if (type == animationType.punch)
                {
                    Anim.SetTrigger("TriggerAttack1");
                }
                else if (type == animationType.stick)
                {
                    enemy_gun_fire.OnGunFired(bullet_damage);
                }
                else if (type == animationType.random)
                {
                    int attackChoice = Random.Range(0, 3);
                    if (attackChoice == 0)
                    {
                        Anim.SetTrigger("TriggerAttack");
                    }
                    else if (attackChoice == 1)
                    {
                        Anim.SetTrigger("TriggerAttack1");
                    }
                    else if (attackChoice == 2)
                    {
                        Anim.SetTrigger("TriggerAttack2");
                    }
                }
                // Integer Random.Range(0,2) gives only 0 or 1; the reset below comes after the
                // animator has already received it.
                attackID = Random.Range(0, 2);
                Anim.SetBool("Attacking", true);
                Anim.SetFloat("AttackID", attackID);
            }
            attackID = 0;
            // Float range, so the wait between attack checks is anywhere from 0 to 3 seconds.
            yield return new WaitForSeconds(Random.Range(0, 3f));
        }
    }

    /// <summary>
    /// Stops only the coroutine started in Start, and nothing here restarts it.
    /// </summary>
    public void stopRandomAttack()
    {
        if (randomAttackRoutine != null)
        {
            StopCoroutine(randomAttackRoutine);
        }
    }

    /// <summary>
    /// Public hooks that switch isAttacking, which the RandomAttack loop reads.
    /// </summary>
    public void OnAttackStart()
    {
        isAttacking = true;
        UpdateAttackStateMachine();
    }
    public void OnAttackEnd()
    {
        isAttacking = false;
        UpdateAttackStateMachine();
    }

    private void UpdateAttackStateMachine()
    {
    }
    public void MoveToDefaultLocation()
    {
        if (agent && agent.enabled)
        {
            agent.SetDestination(defaultLocation);
        }
    }
    private void PlayerIsNear()
    {
        if (agent && agent.enabled)
        {
            agent.SetDestination(player.transform.position);
        }
    }

    /// <summary>
    /// Raises the alert from outside; the chase then runs once isNeedToChase is also true.
    /// </summary>
    public void AttractEnemy()
    {
        isAlert = true;
    }

    public void casual_mode_off()
    {
        casual_mode = false;
    }

    public bool is_casual_mode()
    {
        return casual_mode;
    }

    /// <summary>
    /// Arms a single MoveToTv on the next Update that gets past the delay and enable checks;
    /// casual_mode stays on until casual_mode_off.
    /// </summary>
    public void MovetoTVposition()
    {
        casual_mode = true;
        casual_mode_initiated = true;
    }

    /// <summary>
    /// Uses the EnemyShooting child found in Start, so this works only for stick-type guards.
    /// </summary>
    public void animFireEvent()
    {
        enemy_shoot.Shoot(bullet_damage);
    }
}

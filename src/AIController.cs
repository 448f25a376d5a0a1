/*
 * Drives one enemy in a Unity scene. Start runs as a coroutine: after one second it copies tuning
 * values from enemyType, finds the target by tag and sets up the NavMeshAgent and EnemyPetrol,
 * then launches the RandomAttack, FixedUpdateDelay and UpdateDelay loops. Every half second
 * FixedUpdateDelay casts a ray from RayCastPositions[0] toward the target; a hit on the player tag
 * either raises isAlert and isNeedToChase or sends a human-fearing animal running. UpdateDelay
 * then runs OldEnemyBehaviour while isNeedToChase is set, which steers the agent and sets
 * isAttacking, and RandomAttack turns isAttacking into attacks at random intervals. freeze,
 * TurnToStatue and Unfreeze suspend and restart this cycle through freezeMe and is_freezeLock.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class AIController : MonoBehaviour
{
    /// <summary>
    /// Selects the attack RandomAttack performs: fire calls EnemyGunFire, and the rest set animator
    /// triggers, with rod and Grinch sharing TriggerAttack1.
    /// </summary>
    public enum animationType
    {
        fire,
        sword,
        stoneAge,
        Spear,
        rod,
        Animal,
        Grinch
    }

    public ZombiesSoundChange enemyVocal;
    /// <summary>
    /// Set true by FixedUpdateDelay when the ray reaches the player; nothing in this class clears
    /// it.
    /// </summary>
    public bool enemyAlert = false;


    public float hold_pitch = 2f;
    public bool isAlertEnemies = false;
    public GameObject freezeParticle;

    public EnemiesType enemyType;

    /// <summary>
    /// UpdateDelay adds frame time to timer until timer exceeds this value before any behaviour
    /// runs; timer is never reset, so the delay applies only once.
    /// </summary>
    public float ActivateAfter { get; set; }

    /// <summary>
    /// When true, an alert enemy outside AttackThreshold starts InSight, which reports a hit to the
    /// HUD, instead of dropping its attack.
    /// </summary>
    public bool OnPlayerDetectedLevelFail = false;
    public Transform KillPosition;
    public Transform TVposition;
    /// <summary>
    /// Overwritten from enemyType in Start. When true, sighting the player starts runAway instead
    /// of an alert, unless isattackedByHuman or isRunningAway is already set.
    /// </summary>
    public bool isHumanFearingAnimal = false;

    private NavMeshAgent agent;

    private Vector3 defaultLocation;

    private Vector3 prevLocation;

    public Animator Anim;

    private GameObject player;

    /// <summary>
    /// The tag currently chased; Start resets it to PrimaryTarget_Tag, and resetTarget switches it
    /// between the player tag and PrimaryTarget_Tag by distance.
    /// </summary>
    public string Target_Tag = Constants.TANK3D_TAG_PLAYER;

    public string PrimaryTarget_Tag = Constants.TANK3D_TAG_PLAYER;
    /// <summary>
    /// Last measured distance to the target, refreshed by FixedUpdateDelay, OldEnemyBehaviour and
    /// RayCastToAllSide; the starting 100 lies beyond the default thresholds.
    /// </summary>
    private float DistanceFromPlayer = 100;

    public bool is_prisoner = false;
    public bool have_gifts = false;
    public bool have_key = false;
    public bool have_card = false;
    public bool have_Gun = false;

    public bool is_firing_enemy = false;
    public bool Droping_Uniform = false;
    /// <summary>
    /// While true, UpdateDelay keeps ticking but runs no behaviour.
    /// </summary>
    public bool hudOverride = false;

    public bool isDead = false;

    /// <summary>
    /// Must be true for UpdateDelay to run behaviour; this class never sets it.
    /// </summary>
    public bool isEnabled = false;

    public animationType type;

    public float oldAnimatorSpeed = 1f;

    /// <summary>
    /// Acceleration, shambleSpeed and AttackThreshold keep these defaults only until Start
    /// overwrites them from enemyType.
    /// </summary>
    public float Acceleration = 8f;

    public bool SmartEnemy = false;
    /// <summary>
    /// Inside this distance OldEnemyBehaviour switches to SneakMode and slows the agent to 0.5.
    /// </summary>
    public float SneakThreshHold = 3f;
    public float unfreezeTime = 7f;
    /// <summary>
    /// Maximum length of every sight ray.
    /// </summary>
    public float RaycastSightDistance = 1f;
    public bool isNeedToChase = false;

    /// <summary>
    /// Only element 0 is used, as the origin of every ray, so the array needs at least one entry.
    /// </summary>
    public GameObject[] RayCastPositions;
    /// <summary>
    /// Set together with casual_mode_initiated by MovetoTVposition. UpdateDelay calls MoveToTv once
    /// and clears only the initiated flag, so one request gives one move; casual_mode stays on
    /// until casual_mode_off.
    /// </summary>
    private bool casual_mode = false;
    public bool isAlert = false;
    public float AttackThreshold = 2f;
    /// <summary>
    /// Within runThreshold an enemy turns alert for good in OldEnemyBehaviour. It is also one of
    /// the conditions that triggers the sight ray. Example with runThreshold 4 and AttackThreshold
    /// 2: at distance 3 the enemy chases with Translate 1, and at 1.5 it attacks.
    /// </summary>
    public float runThreshold = 4f;
    public float movementThreshold = 1f;

    private EnemyPetrol enemyPetrolController;

    private bool casual_mode_initiated = false;

    private EnemyShooting enemy_shoot;
    private EnemyGunFire enemy_gun_fire;

    public float bullet_damage;

    public float shambleSpeed = 2f;
    public bool isAttackingEnemy = true;

    /// <summary>
    /// UpdateScale maps ray-hit distances from minimumDistance (0) to 14.5 onto a sight-cone height
    /// between 0.005 and 1.
    /// </summary>
    private float maximumDistance = 14.5f;

    private float minimumDistanceScale = 0.005f;

    private float maximumDistanceScale = 1f;


    public bool is_tutorial = false;


    public AudioClip holdSound;
    private AudioSource audio;
    /// <summary>
    /// Keeps the alert sound to one play per enemy, while the shared Constants.enemySound blocks
    /// every enemy for two seconds after any one plays it.
    /// </summary>
    bool onceplayed = false;
    /// <summary>
    /// True while frozen. It ends the UpdateDelay loop and makes FixedUpdateDelay skip its checks.
    /// </summary>
    public bool freezeMe = false;
    public bool is_superMoveEnemy = false;

    public GameObject bloodSpill;
    float timer;

    /// <summary>
    /// Template that runAway copies; the copy's position is the flee destination.
    /// </summary>
    public GameObject runawayDest;
    /// <summary>
    /// Lets Dodge start only one PlayDodge at a time; PlayDodge restores it after one second.
    /// </summary>
    bool isDadge = true;

    /// <summary>
    /// Blocks startNav from steering. lockMovement sets it only for the Animal type.
    /// </summary>
    bool lockEnemyMovement = false;
    /// <summary>
    /// Makes freeze and TurnToStatue do nothing while already frozen; only Unfreeze clears it.
    /// </summary>
    bool is_freezeLock = false;

    public bool isattackedByHuman;

    public bool isRunningAway;

    /// <summary>
    /// Makes FixedUpdateDelay act as if the player were seen, even when the ray misses.
    /// </summary>
    public bool shouldattack = false;
    /// <summary>
    /// While true, FixedUpdateDelay skips the sight ray.
    /// </summary>
    public bool WaitForAttack;
    public bool alertAll = false;

    /// <summary>
    /// Counters that let the two raycast helpers cast only on every second call.
    /// </summary>
    int rayCastInterval = 0;
    int rayCastInterval2 = 0;
    float minimumDistance = 0;

    /// <summary>
    /// Handle kept so stopRandomAttack can end the RandomAttack loop.
    /// </summary>
    private Coroutine randomAttackRoutine;


    /// <summary>
    /// Sight-cone sprite. It is tinted red on alert, resized by UpdateScale and hidden while frozen
    /// or in a tutorial.
    /// </summary>
    public GameObject lineofsight;

    /// <summary>
    /// Because Start is a coroutine, all setup and the three loops begin one second after the
    /// object starts.
    /// </summary>
    IEnumerator Start()
    {
        

        yield return new WaitForSeconds(1f);
        Acceleration = enemyType.Acceleration;
        shambleSpeed = enemyType.Shamble;
        AttackThreshold = enemyType.AttackThreshHold;

        if (enemyType.isScientist)
        {
            GetComponent<Animator>().SetFloat("isSkeleton", 1f);
        }

        if (enemyType.is_firing)
        {
            enemy_gun_fire = gameObject.GetComponent<EnemyGunFire>();
            // Takes the first EnemyShooting among the children, so a firing enemy needs at least
            // one.
            enemy_shoot = gameObject.GetComponentsInChildren<EnemyShooting>()[0];
            is_firing_enemy = true;
        }


        Target_Tag = PrimaryTarget_Tag;
        player = GameObject.FindGameObjectWithTag(Target_Tag);
        agent = gameObject.GetComponent<NavMeshAgent>();
        agent.stoppingDistance = enemyType.NavAgentStoppingDistance;
        isHumanFearingAnimal = enemyType.isHumanFearingAnimal;

        defaultLocation = gameObject.transform.position;
        prevLocation = defaultLocation;
        // The agent is switched off and on again across one fixed-update wait. EnemyPetrol is
        // enabled only after that, so patrolling starts with the agent active again.
        agent.enabled = false;
        enemyPetrolController = GetComponent<EnemyPetrol>();
        yield return new WaitForFixedUpdate();
        agent.enabled = true;
        enemyPetrolController.enabled = true;

        randomAttackRoutine = StartCoroutine(RandomAttack());

        Constants.enemySound = false;

        // The enemy counts as a tutorial enemy on any of the three tutorial levels whose
        // completion preference is not 1. Such an enemy hides its sight cone and never gets
        // isNeedToChase from sight.
        if (((Constants.Selected_Level == Constants.fightTutorialLevel) && (PreferenceManager.getFighttutorial() != 1))
            || ((Constants.Selected_Level == Constants.superMoveTutorial) && (PreferenceManager.getSuperMovetutorial() != 1))||((Constants.Selected_Level==Constants.MagicMoveTutoral)&&(PreferenceManager.getMagicMovetutorial()!=1)))
        {
            is_tutorial = true;
            lineofsight.SetActive(false);
        }
        audio = gameObject.GetComponent<AudioSource>();

        StartCoroutine(FixedUpdateDelay());
        StartCoroutine(UpdateDelay());

        // Random.Range(0f, 1f) above 0.6 happens for roughly 40% of enemies.
        float ran = UnityEngine.Random.Range(0f, 1f);

        if (ran > 0.6f)
        {
            StartBloodSpill();



        }

    }

    /// <summary>
    /// Only zeroes the Translate animator float; the agent keeps its destination.
    /// </summary>
    public void StopEnemy()
    {
        Anim.SetFloat("Translate", 0);

    }
    void StartBloodSpill()
    {


    }


    /// <summary>
    /// Measures the distance to the player-tagged object and to the PrimaryTarget_Tag object, then
    /// targets the nearer one. If the primary target is missing, its distance stays 10,000,000, so
    /// the player wins. Example: player at 5 and primary at 8 gives the player; equal distances
    /// give the primary. The player-tagged object must exist.
    /// </summary>
    void resetTarget()
    {
        GameObject playerC = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);

        float distanceFromPlayer = Vector3.Distance(gameObject.transform.position, playerC.transform.position);

        GameObject primaryTargetObj = GameObject.FindGameObjectWithTag(PrimaryTarget_Tag);

        float distanceFromPrimaryTarget = 10000000f;
        if (primaryTargetObj){

            distanceFromPrimaryTarget = Vector3.Distance(gameObject.transform.position, primaryTargetObj.transform.position);
        }


        if (distanceFromPlayer < distanceFromPrimaryTarget)
        {
            Target_Tag = Constants.TANK3D_TAG_PLAYER;
            player = playerC;
        }
        else if (primaryTargetObj)
        {
            Target_Tag = PrimaryTarget_Tag;
            player = GameObject.FindGameObjectWithTag(Target_Tag);
        }








    }



    /// <summary>
    /// The loop exits once freezeMe is true, so Unfreeze must start it again. Before activation it
    /// waits single frames; after that it ticks every 0.5 s.
    /// </summary>
    IEnumerator UpdateDelay()

    {
        while (!freezeMe)
        {
            if (timer <= ActivateAfter)
            {
                timer += Time.deltaTime;
                yield return null;
                continue;
            }

            if (!hudOverride && isEnabled)
            {




                // Retargeting by distance happens every tick, but only when the primary target is
                // not the player.
                if (PrimaryTarget_Tag != Constants.TANK3D_TAG_PLAYER)
                {
                    resetTarget();

                }



                if (isNeedToChase)
                    OldEnemyBehaviour();
                if (casual_mode && casual_mode_initiated)
                {
                    MoveToTv();
                    casual_mode_initiated = false;
                }
                   


             

            }






            yield return new WaitForSeconds(0.5f);
        }
    }


    int interval = 0;

    /// <summary>
    /// Needs TVposition assigned. movementspeed is the distance moved since the previous tick. The
    /// Slerp uses Time.deltaTime times 2 once per call, so each tick turns only a small part of the
    /// way toward the TV.
    /// </summary>
    void MoveToTv()
    {

        float dist = 0;
        if (TVposition)
        {
            dist = Vector3.Distance(this.gameObject.transform.position, TVposition.position);
        }

        float movementspeed = Vector3.Distance(gameObject.transform.position, prevLocation);
        prevLocation = gameObject.transform.position;
        Anim.SetBool("SneakMode", true);

        agent.speed = 1f;
        if (agent && agent.enabled) agent.SetDestination(TVposition.position);

        float dampspeed = 2f;
        Quaternion targetRotation = Quaternion.LookRotation(TVposition.transform.position - this.gameObject.transform.position);
        this.gameObject.transform.rotation = Quaternion.Slerp(this.gameObject.transform.rotation, targetRotation, Time.deltaTime * dampspeed);

        // Translate is updated only when the shared interval counter is a multiple of 10;
        // OldEnemyBehaviour advances the same counter.
        if (interval % 10 == 0)
        {

            Anim.SetFloat("Translate", movementspeed);


        }


        interval++;
    }


    /// <summary>
    /// Random.Range with ints excludes the upper bound, so the loop runs 4 to 7 times at 0.5 s
    /// steps after a first 0.5 s wait. That keeps the enemy heading for destObj for 2.5 to 4 s,
    /// with Translate set to the remaining distance.
    /// </summary>
    IEnumerator remainingDist(GameObject destObj)
    {
        int interval = UnityEngine.Random.Range(4, 8);
        yield return new WaitForSeconds(.5f);


        float dist;
        while (interval > 0)
        {
            dist = Vector3.Distance(this.gameObject.transform.position, destObj.transform.position);
            if (agent && agent.enabled) Anim.SetFloat("Translate", dist);
            if (agent && agent.enabled) agent.SetDestination(destObj.transform.position);
            yield return new WaitForSeconds(.5f);
            interval--;
        }

        // Clearing isRunningAway lets a later sighting start another flight. The agent is toggled
        // off and on, and then the temporary destination is destroyed.
        isRunningAway = false;
        Anim.SetFloat("Translate", 0);

        agent.enabled = false;
        agent.enabled = true;


        Destroy(destObj);

    }


    /// <summary>
    /// Copies runawayDest at the template's world position and hands the copy to remainingDist,
    /// which destroys it when the flight ends.
    /// </summary>
    public void runAway()
    {
        float move_forward = 2f;
        GameObject destObj = Instantiate(runawayDest);


        destObj.transform.parent = null;
        destObj.transform.position = runawayDest.transform.position;

        StartCoroutine(remainingDist(destObj));




    }
    /// <summary>
    /// Runs once per UpdateDelay tick while isNeedToChase is set. Beyond SneakThreshHold the agent
    /// moves at shambleSpeed with enemy acceleration; within it, the agent moves at 0.5 in
    /// SneakMode.
    /// </summary>
    void OldEnemyBehaviour()
    {
        DistanceFromPlayer = Vector3.Distance(this.gameObject.transform.position, player.transform.position);

        float movementspeed = Vector3.Distance(gameObject.transform.position, prevLocation);
        prevLocation = gameObject.transform.position;
        if (DistanceFromPlayer > SneakThreshHold)
        {
            if (agent != null)
            {
                Anim.SetBool("SneakMode", false);
                agent.acceleration = Acceleration;
                agent.speed = shambleSpeed;
                
            }
        }
        else
        {
            Anim.SetBool("SneakMode", true);
            agent.speed = 0.5f;
        }

        // Only an enemy that is not alert and whose EnemyPetrol has no patrol points walks home.
        // This requires an EnemyPetrol component.
        if (DistanceFromPlayer > runThreshold && !isAlert && gameObject.GetComponent<EnemyPetrol>().points.Length == 0)
        {
            stopAttack();
            MoveToDefaultLocation();
            Anim.SetFloat("Translate", 0f);
        }

        // Once set here, isAlert is never cleared in this class, so the chase continues whatever
        // the distance.
        if (DistanceFromPlayer <= runThreshold || isAlert)
        {
            isAlert = true;

            if (isAlert)
            {




                Color alertColor = Color.red;
                alertColor.a = 0.1f;

                if (lineofsight != null)
                    if (lineofsight.activeSelf)
                        lineofsight.GetComponent<tk2dSprite>().color = alertColor;


                float dampspeed = 2f;
                Quaternion targetRotation = Quaternion.LookRotation(player.transform.position - this.gameObject.transform.position);
                this.gameObject.transform.rotation = Quaternion.Slerp(this.gameObject.transform.rotation, targetRotation, Time.deltaTime * dampspeed);

                // Attack decisions use the shared interval counter and happen only on every fifth
                // count.
                if (interval % 5 == 0)
                {


                    if (DistanceFromPlayer <= AttackThreshold)
                    {
                        // Requires an EnemyController on the same object.
                        this.GetComponent<EnemyController>().isInsideDodgeArea = true;







                        if (Constants.isAttackStart && SmartEnemy)
                        {
                            // Values 6 to 9 (40%) dodge; values 0 to 5 attack.
                            float rand = UnityEngine.Random.Range(0, 10); // random int between 0-9
                            if (rand > 5)
                            {
                                Dodge();
                            }
                            else
                            {
                                isAttacking = true;
                                Anim.SetFloat("Translate", movementspeed);

                            }
                        }
                        else
                        {

                            isAttacking = true;

                            Anim.SetFloat("Translate", movementspeed);
                        }
                    }
                    else
                    {

                        if (OnPlayerDetectedLevelFail)
                        {
                            // Started by name, and a new InSight starts on each qualifying tick.
                            StartCoroutine("InSight");
                        }
                        else
                        {
                            this.GetComponent<EnemyController>().isInsideDodgeArea = false;
                            stopAttack();
                            isAttacking = false;
                            Anim.SetFloat("Translate", 1f);
                        }
                    }
                }

                // Re-queued on every alert tick, so the agent's destination is refreshed about
                // every half second, 0.2 s after the decision.
                Invoke("startNav", .2f);
            }

        }
        interval++;
    }

    void lockMovement()
    {
        if (type == animationType.Animal)
        { lockEnemyMovement = true; }
    }
    void unLockMovement()
    {
        lockEnemyMovement = false;
    }
    /// <summary>
    /// Besides steering toward the target, it picks a random acceleration between 1 and
    /// Acceleration on each call and clears IsAngry.
    /// </summary>
    void startNav()
    {
        if (agent && agent.enabled && !lockEnemyMovement && !Constants.isLevelComplete)
        {
            agent.SetDestination(player.transform.position);
            agent.acceleration = UnityEngine.Random.Range(1, Acceleration);
            Anim.SetBool("IsAngry", false);
        }
    }



    /// <summary>
    /// After one second, reports a zero-damage hit with the target's current health to the
    /// HudScript_old in the scene. The target needs a HealthController.
    /// </summary>
    IEnumerator InSight()
    {
        yield return new WaitForSeconds(1f);
        HealthController playerHealth = player.GetComponent<HealthController>();
        HudScript_old hud = FindObjectOfType<HudScript_old>();
        hud.onPlayerHit(0f, playerHealth.health);

    }

    /// <summary>
    /// Invoked two seconds after an alert sound, reopening the shared sound gate for all enemies.
    /// </summary>
    void soundDelay()
    {
        Constants.enemySound = false;
    }
    /// <summary>
    /// Restarts UpdateDelay because the earlier loop ended when freezeMe became true. Each call
    /// starts a new loop, so it belongs after freeze or TurnToStatue. timer is not reset, so there
    /// is no second activation delay.
    /// </summary>
    public void Unfreeze()
    {


        freezeMe = false;
        StartCoroutine(UpdateDelay());
        gameObject.GetComponent<HealthController>().freezeMe = false;

        gameObject.GetComponent<Animator>().enabled = true;
        lineofsight.SetActive(true);

        gameObject.GetComponent<NavMeshAgent>().enabled = true;
        is_freezeLock = false;


        if (freezeParticle != null && enemyVocal != null)
        {
            freezeParticle.SetActive(false);
            enemyVocal.source.mute = false;
        }


    }
    /// <summary>
    /// Stops AI, animation and navigation. It schedules Unfreeze after unfreezeTime, except when
    /// Constants.Selected_Level is 14, where the enemy stays frozen until something calls Unfreeze.
    /// </summary>
    public void freeze()
    {
        if (!is_freezeLock)
        {
            is_freezeLock = true;
            freezeMe = true;
            gameObject.GetComponent<HealthController>().freezeMe = true;
            gameObject.GetComponent<Animator>().enabled = false;

            gameObject.GetComponent<NavMeshAgent>().enabled = false;
            lineofsight.SetActive(false);

            if (Constants.Selected_Level != 14)
                Invoke("Unfreeze", unfreezeTime);

            if (freezeParticle != null && enemyVocal != null)
            {
                freezeParticle.SetActive(true);
                enemyVocal.source.mute = true;
            }

        }

    }
    /// <summary>
    /// Same shutdown as freeze, but with no timer, particle or mute. Because is_freezeLock stays
    /// set, a later freeze does nothing and only Unfreeze reverses it.
    /// </summary>
    public void TurnToStatue()
    {
        if (!is_freezeLock)
        {
            is_freezeLock = true;
            freezeMe = true;
            gameObject.GetComponent<HealthController>().freezeMe = true;
            gameObject.GetComponent<Animator>().enabled = false;

            gameObject.GetComponent<NavMeshAgent>().enabled = false;
            lineofsight.SetActive(false);





        }

    }



    /// <summary>
    /// Despite its name, this ticks every 0.5 s of scaled time. Both branches apply the same sight
    /// rules. The firing branch re-finds the target by the name player_character when needed, while
    /// the other branch skips everything if there is no target.
    /// </summary>
    IEnumerator FixedUpdateDelay()
    {
        while (true)
        {
        if (!freezeMe && lineofsight != null)
        {
            if (is_firing_enemy)
            {



                if (player != null)
                    this.DistanceFromPlayer = Vector3.Distance(this.gameObject.transform.position, player.transform.position);
                if (enemyPetrolController != null)
                {
                    // && binds tighter than ||, so this reads: CollideToPlayer, or shouldattack,
                    // or (within runThreshold and sneakMode not 1).
                    if (enemyPetrolController.CollideToPlayer || this.shouldattack||this.DistanceFromPlayer < this.runThreshold && Constants.sneakMode != 1)
                    {
                        if (!is_superMoveEnemy && !this.WaitForAttack)
                        {
                            if (player == null)
                            {
                                player = GameObject.Find("player_character");
                            }
                            RaycastHit hit;
                            // The ray aims at the target plus one unit upward, limited to
                            // RaycastSightDistance.
                            Vector3 fwd = player.transform.position - RayCastPositions[0].transform.position;
                            if (Physics.Raycast(RayCastPositions[0].transform.position, fwd + new Vector3(0, 1, 0), out hit, RaycastSightDistance)||this.shouldattack)
                            {

                                // When only shouldattack let the code in, the missed ray has no
                                // collider, so the target object itself is tested for the player
                                // tag.
                                GameObject raycastCollider = hit.collider != null ? hit.collider.gameObject : player;
                                if (raycastCollider.tag.Equals(Constants.TANK3D_TAG_PLAYER) && this.isHumanFearingAnimal && !this.isattackedByHuman && !this.isRunningAway)
                                {
                                    isRunningAway = true;
                                    // Clearing CollideToPlayer removes the patrol's contact
                                    // trigger while fleeing.
                                    enemyPetrolController.CollideToPlayer = false;
                                    runAway();
                                }
                                else
                                {
                                    if (raycastCollider.tag.Equals(Constants.TANK3D_TAG_PLAYER) && !isRunningAway)
                                    {
                                        Color alertColor = Color.red;
                                        alertColor.a = 0.4f;

                                        if (lineofsight != null)
                                            lineofsight.GetComponent<tk2dSprite>().color = alertColor;


                                        isAlert = true;
                                        enemyAlert = true;
                                        if (!is_tutorial)
                                        {



                                            if (!Constants.enemySound && !onceplayed && holdSound != null && Constants.isContinuePressed && audio != null)
                                            {

                                                onceplayed = true;
                                                Constants.enemySound = true;
                                                // Swaps in hold_pitch around PlayOneShot and then
                                                // puts the old pitch back; only the firing branch
                                                // does this.
                                                float temp_pitch_value = audio.pitch;
                                                audio.pitch = hold_pitch;
                                                audio.PlayOneShot(holdSound);
                                                audio.pitch = temp_pitch_value;
                                                Invoke("soundDelay", 2f);


                                            }
                                            isNeedToChase = true;

                                        }
                                        else
                                        {

                                            isNeedToChase = false;

                                        }










                                    }

                                }


                            }



                        }



                    } // this.Collide to Player

                }






            }
            else
            {
                // Non-firing enemies do nothing this tick when there is no target object.
                if (player != null)
                {
                    this.DistanceFromPlayer = Vector3.Distance(this.gameObject.transform.position, player.transform.position);

                    if (enemyPetrolController != null)
                    {

                        if (enemyPetrolController.CollideToPlayer || this.shouldattack||this.DistanceFromPlayer < this.runThreshold && Constants.sneakMode != 1)
                        {
                            
                            if (!is_superMoveEnemy && !this.WaitForAttack)
                            {



                                RaycastHit hit;
                                Vector3 fwd = player.transform.position - RayCastPositions[0].transform.position;
                                if (Physics.Raycast(RayCastPositions[0].transform.position, fwd + new Vector3(0, 1, 0), out hit, RaycastSightDistance) || this.shouldattack)
                                {

                                    GameObject raycastCollider = hit.collider != null ? hit.collider.gameObject : player;
                                    if (raycastCollider.tag.Equals(Constants.TANK3D_TAG_PLAYER) && this.isHumanFearingAnimal && !this.isattackedByHuman && !this.isRunningAway)
                                    {
                                        enemyPetrolController.CollideToPlayer = false;
                                        isRunningAway = true;
                                        runAway();
                                    }
                                    else
                                    {
                                        if (raycastCollider.tag.Equals(Constants.TANK3D_TAG_PLAYER) && !isRunningAway)
                                        {
                                            Color alertColor = Color.red;
                                            alertColor.a = 0.4f;

                                            if (lineofsight != null)
                                                lineofsight.GetComponent<tk2dSprite>().color = alertColor;


                                            isAlert = true;
                                            enemyAlert = true;
                                            if (!is_tutorial)
                                            {
                                                if (!Constants.enemySound && !onceplayed && holdSound != null && Constants.isContinuePressed && audio != null)
                                                {
                                                    onceplayed = true;
                                                    Constants.enemySound = true;
                                                    audio.PlayOneShot(holdSound);
                                                    Invoke("soundDelay", 2f);


                                                }
                                                isNeedToChase = true;
                                            }
                                            else
                                            {

                                                isNeedToChase = false;

                                            }










                                        }
                                    }


                                }


                            }



                        } // this.Collide to Player

                    }
                }



            }


        }

        yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// On every second call it casts toward the target, resizes the sight cone to the hit distance
    /// and applies the same alert rules as FixedUpdateDelay, without setting enemyAlert. The hit
    /// collider is read only when the ray hits.
    /// </summary>
    void FindAndRaycastToPlayerSide()
    {
        rayCastInterval++;
        if (rayCastInterval % 2 == 0)
        {
            RaycastHit hit;
            Vector3 fwd = player.transform.position - RayCastPositions[0].transform.position;
            if (Physics.Raycast(RayCastPositions[0].transform.position, fwd + new Vector3(0, 1, 0), out hit, RaycastSightDistance))
            {
                GameObject raycastCollider = hit.collider.gameObject;
                Debug.DrawLine(RayCastPositions[0].transform.position, hit.point);

                float distance = Vector3.Distance(RayCastPositions[0].transform.position, hit.point);
                UpdateScale(distance);



                if (raycastCollider.tag.Equals(Constants.TANK3D_TAG_PLAYER))
                {
                    Color alertColor = Color.red;
                    alertColor.a = 0.4f;

                    if (lineofsight != null)
                        lineofsight.GetComponent<tk2dSprite>().color = alertColor;


                    isAlert = true;
                    if (!is_tutorial)
                    {
                        if (!Constants.enemySound && !onceplayed && holdSound != null && Constants.isContinuePressed && audio != null)
                        {
                            onceplayed = true;
                            Constants.enemySound = true;
                            audio.PlayOneShot(holdSound);
                            Invoke("soundDelay", 2f);


                        }
                        isNeedToChase = true;

                    }
                    else
                    {

                        isNeedToChase = false;

                    }
                }
            }


        }



    }



    /// <summary>
    /// The forward ray only resizes the sight cone. Chasing is decided by distance alone, once
    /// within runThreshold.
    /// </summary>
    void RayCastToAllSide()
    {
        if (player != null)
            DistanceFromPlayer = Vector3.Distance(this.gameObject.transform.position, player.transform.position);

        rayCastInterval2++;
        if (rayCastInterval2 % 2 == 0)
        {
            RaycastHit hit;
            Vector3 fwd = transform.forward;
            if (Physics.Raycast(RayCastPositions[0].transform.position, fwd, out hit, RaycastSightDistance))
            {
                GameObject raycastCollider = hit.collider.gameObject;
                Debug.DrawLine(RayCastPositions[0].transform.position, hit.point);

                float distance = Vector3.Distance(RayCastPositions[0].transform.position, hit.point);
                UpdateScale(distance);



            }
        }

        if (DistanceFromPlayer <= runThreshold)
        {
            isNeedToChase = true;



        }




    }

    /// <summary>
    /// Example: a distance of 7.25 gives val 0.5 and a height of 0.005 + 0.5 × 0.995 = 0.5025;
    /// distances of 14.5 or more clamp to 1. Width and depth stay 1.
    /// </summary>
    private void UpdateScale(float distance)
    {
        //(B - min)/(max - min)
        float val = (distance - minimumDistance) / (maximumDistance - minimumDistance);
        val = Mathf.Clamp01(val);


        Vector3 max = Vector3.one * maximumDistanceScale;
        Vector3 min = Vector3.one * minimumDistanceScale;

        if (lineofsight != null)
            lineofsight.transform.localScale = new Vector3(1, Vector3.Lerp(min, max, val).y, 1);
    }

    /// <summary>
    /// Ignored while a dodge from the last second is still running.
    /// </summary>
    private void Dodge()
    {

        if (isDadge)
        {
            isDadge = false;
            StartCoroutine(PlayDodge());
        }


    }

    IEnumerator PlayDodge()
    {
        this.gameObject.GetComponent<Animator>().SetTrigger("Dodge");
        yield return new WaitForSeconds(1f);
        isDadge = true;

    }

    /// <summary>
    /// Clears the animator attack state but leaves isAttacking alone, so RandomAttack keeps
    /// attacking until isAttacking is cleared.
    /// </summary>
    void stopAttack()
    {
        attackID = 0;
        Anim.SetBool("Attacking", false);

    }
    /// <summary>
    /// Records the position one second later as the baseline for movement speed.
    /// </summary>
    IEnumerator updatePrevLocation()
    {
        yield return new WaitForSeconds(1f);
        prevLocation = gameObject.transform.position;
    }





    public bool isAttacking;
    int attackID;
    /// <summary>
    /// While isAttacking is set and the enemy is alive, it attacks and then waits Random.Range(0f,
    /// 2f) seconds. The fire type needs enemy_gun_fire, which Start assigns only for firing enemy
    /// types. AttackID is 0 or 1, because the int Range excludes 2.
    /// </summary>
    IEnumerator RandomAttack()
    {
        while (true)
        {
            if (isAttacking && !isDead)
            {
                if (type == animationType.fire)
                {
                    enemy_gun_fire.OnGunFired(bullet_damage);
                }
                else
                {
                    if (type == animationType.Spear)
                    { Anim.SetTrigger("spear"); }
                    else if (type == animationType.stoneAge)
                    {
                        Anim.SetTrigger("stoneAge");
                    }
                    else if (type == animationType.sword)
                    {
                        Anim.SetTrigger("sword");

                    }
                    else if (type == animationType.rod)
                    {
                        Anim.SetTrigger("TriggerAttack1");

                    }
                    else if (type == animationType.Grinch)
                    {
                        Anim.SetTrigger("TriggerAttack1");

                    }
                    else if (type == animationType.Animal)
                    {
                        Anim.SetTrigger("animalAttack");

                    }
                }
                attackID = UnityEngine.Random.Range(0, 2);
                Anim.SetBool("Attacking", true);
                Anim.SetFloat("AttackID", attackID);
            }

            // Resetting the field does not touch the AttackID value already sent to the Animator.
            attackID = 0;



            float attackDelay = UnityEngine.Random.Range(0f, 2f);
            yield return new WaitForSeconds(attackDelay);


        }
    }

    /// <summary>
    /// Nothing in this class restarts the loop once stopped.
    /// </summary>
    public void stopRandomAttack()
    {
        if (randomAttackRoutine != null)
            StopCoroutine(randomAttackRoutine);
    }
    /// <summary>
    /// Sets isAttacking, which the next RandomAttack iteration reads.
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



    /// <summary>
    /// Returns to the position captured in Start, if the agent is enabled.
    /// </summary>
    public void MoveToDefaultLocation()
    {
        if (agent && agent.enabled) agent.SetDestination(defaultLocation);
    }

    void PlayerIsNear()
    {
        if (agent && agent.enabled) agent.SetDestination(player.transform.position);
    }
    /// <summary>
    /// Takes effect only when OldEnemyBehaviour runs, which needs isNeedToChase.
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
    /// Requests a single MoveToTv on the next active UpdateDelay tick.
    /// </summary>
    public void MovetoTVposition()
    {
        casual_mode = true;
        casual_mode_initiated = true;
    }

    /// <summary>
    /// Needs enemy_shoot, which Start sets only for firing enemy types.
    /// </summary>
    public void animFireEvent()
    {
        enemy_shoot.Shoot(bullet_damage);
    }

    /// <summary>
    /// Resets the civilianAlert animator integer to 0.
    /// </summary>
    public void CivilianHandsUpEvent()
    {
        Anim.SetInteger("civilianAlert", 0);
    }


    public void WaterEffectEnds()
    {

    }

}

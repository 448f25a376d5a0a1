/*
 * Controls one dragon enemy, which is either grounded or flying. A grounded dragon plays idle
 * animations and wanders using a NavMeshAgent. It attacks once the player comes within
 * groundDistanceFromPlayerLim. When hit or alerted, it chases, flees or takes off, depending on
 * isRunner and isGroundToAir. DiveStart, StartAttack and DiveEnd set animator triggers for
 * airborne attacks and report to the DragonsSceneBehaviour found in Start. An attack sets the
 * game-over flag through PlayerHit unless isHit has been set meanwhile, and PlayDeathAnim stops
 * every coroutine and sets isDead, which turns off Update and hit handling.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DragonController : MonoBehaviour
{

    public Animator anim;
    public Vector3 flightPos;
    public bool isGrounded;
    /// <summary>
    /// Speed in units per second above which the walk animation plays; Update compares it against
    /// per-frame movement.
    /// </summary>
    public float walkThreshold = 10f;
    public float groundDistanceFromPlayerLim = 30f;
    public bool isFireBreather = true;
    public float delayAfterAttack = 5f;
    public bool isBackInAir = true;
    /// <summary>
    /// Set when a grounded dragon starts chasing or attacking; it ends the idle and wandering
    /// loops.
    /// </summary>
    bool isAttacking;
    /// <summary>
    /// Stays false until GroundAttack runs, so the proximity attack in Update fires only once.
    /// </summary>
    bool canHit = false;
    public bool isDead;
    /// <summary>
    /// While true, PlayerHit does not end the game; GotHit sets it for airborne dragons and the
    /// dive methods clear it.
    /// </summary>
    public bool isHit = false;
    bool isFirring = false;

    Vector3 lastPos;
    Transform player;
    public ParticleSystem fire;

    public bool isRunner;
    bool isRunningAway;
    public Transform runAwayPos;

    public bool isGroundToAir;
    public float groundToAirTransitionDelay;

    bool isAlert;

    DragonsSceneBehaviour mainController;
    public float startMoveDelay = 0f;

    private void Awake()
    {

        // Grounded dragons start with this object's Animator disabled and play the idle state on
        // the anim reference instead.
        if (isGrounded)
        {
            GetComponent<Animator>().enabled = false;
            anim.Play("idle");
        }

        // Pausing the particle system keeps the fire from showing until dragonBreath plays it.
        fire.Pause();
    }

    void Start()
    {
        mainController = FindObjectOfType<DragonsSceneBehaviour>();
        mainController.RegisterDragon(this);
        player = GameObject.FindGameObjectWithTag("Player").transform;
        lastPos = transform.position;
        if (isGrounded)
        {
            StartCoroutine(idle());
            // Wandering only starts when this stored preference returns true; otherwise a grounded
            // dragon just idles until hit or alerted.
            if (PreferenceManager.getStoreTutorialShown())
                StartCoroutine(randomMoveGround());
        }

    }


    // Update is called once per frame
    void Update()
    {
        if (isDead)
            return;

        if (isGrounded)
        {
            // Movement per frame is compared to speed times frame time, e.g. with walkThreshold 10
            // at 0.02 s per frame, moving more than 0.2 units counts as walking.
            if (Vector3.Distance(transform.position, lastPos) > walkThreshold * Time.deltaTime)
                anim.SetBool("IsWalking", true);
            else
                anim.SetBool("IsWalking", false);

            if (!canHit)
            {
                if (Vector3.Distance(transform.position, player.position) < groundDistanceFromPlayerLim)
                {
                    // The agent is disabled so the dragon stops where it is before the attack
                    // animation plays.
                    GetComponent<NavMeshAgent>().enabled = false;
                    mainController.StartSlowMotion(0, 0.5f);
                    GroundAttack();
                }
            }


        }

        // Stored every frame so the next frame measures only the movement since this one.
        lastPos = transform.position;

    }

    void DiveStart()
    {
        // Sets a shared static flag for other code to read before the swoop animation starts.
        Constants.FlyingDragonAttackStart = true;
        if (anim != null)
        {
            anim.SetTrigger("SwoopStart");
        }
        mainController.StartSlowMotion(2, 0.5f);
        // Clearing isHit at the start of each dive lets this dive's attack end the game again.
        if (isHit)
            isHit = false;
    }

    void DiveEnd()
    {

        if (anim != null)
        {
            anim.SetTrigger("SwoopEnd");
        }
        isFirring = false;
        isHit = false;
        mainController.AirAttackEnded();
        // isBackInAir becomes true only after delayAfterAttack seconds.
        Invoke("WaitAfterAttack", delayAfterAttack);
    }

    void StartAttack()
    {
        if (anim != null)
        {
            Constants.isDeadByBite = true;
            // A fire breather deals its hit through dragonBreath; the other branch only triggers
            // the animation after one second and calls PlayerHit nowhere.
            if (isFireBreather)
            {
                isFirring = true;
                anim.SetTrigger("FlyBreath");
                StartCoroutine(dragonBreath(2f, 0.5f));
            }
            else
                StartCoroutine(AttackAfterDelay());

        }
    }

    IEnumerator AttackAfterDelay()
    {
        yield return new WaitForSeconds(1f);
        anim.SetTrigger("FlyAttack");
    }

    void WaitAfterAttack()
    {
        isBackInAir = true;
    }

    public void PlayDeathAnim()
    {
        // The scene controller is notified before anything else. The following StopAllCoroutines
        // cancels pending breath, claw or movement coroutines, so a dying dragon cannot still call
        // PlayerHit.
        mainController.OnDragonDeath();
        StopAllCoroutines();
        anim.SetBool("IsDead", true);
        if (isGrounded)
        {
            anim.SetTrigger("GroundDie");
            GetComponent<NavMeshAgent>().enabled = false;
        }

        else
        {
            anim.SetTrigger("FallDown");
            mainController.AirAttackEnded();
        }
        // Set last; from here on Update and GotHit return immediately.
        isDead = true;

    }

    /// <summary>
    ///  GROUND BASIC FUNCTIONS       
    /// </summary>

    IEnumerator idle()
    {
        // Ends once the dragon attacks, takes off or dies; each pass waits 5 to 15 seconds, then
        // picks one of two idle animations with even odds.
        while (isGrounded && !isAttacking && !isDead)
        {
            yield return new WaitForSeconds(Random.Range(5f, 15f));
            if (Random.Range(0f, 100f) > 50f)
            {
                anim.SetTrigger("GroundIdle1");
                Methods.playSound(Constants.getAudioFromContainer("DragonIdle"));
            }
            else
            {
                anim.SetTrigger("GroundIdle2");
                Methods.playSound(Constants.getAudioFromContainer("DragonScream"));
            }
        }

    }

    void GotHit()
    {
        if (isDead)
            return;
        // The first hit also alerts the other dragons through the scene controller; later hits
        // skip this.
        if (!isAlert)
        {
            isAlert = true;
            mainController.AlertAll(this);
        }
        // The branch order matters: take-off is checked before fleeing, and fleeing before
        // attacking. A dragon marked as both ground-to-air and runner therefore takes off.
        if (isGroundToAir && isGrounded)
        {
            isGrounded = false;
            // Stops the idle and wandering loops so they cannot drive the agent during take-off.
            StopAllCoroutines();
            StartCoroutine(groundToAirTransition());
            return;
        }
        else if (isGrounded && isRunner)
        {
            if (isRunningAway)
                anim.SetTrigger("GroundGotHit");
            else
            {
                StopAllCoroutines();
                isRunningAway = true;
                anim.SetTrigger("GroundGotHit");
                NavMeshAgent agent = GetComponent<NavMeshAgent>();
                agent.Stop();
                // The agent is stopped in every case, but it is sent to runAwayPos only when this
                // preference returns true.
                if (PreferenceManager.getGameTutorialShowin())
                    agent.SetDestination(runAwayPos.position);
            }

        }
        else if (!isGrounded && isRunner)
        {
            if (isRunningAway)
                return;

            StopAllCoroutines();
            isRunningAway = true;
            GetComponent<Animator>().enabled = false;
            // A flying runner has its Animator switched off and is tweened 10000 units straight
            // ahead over 4 seconds.
            LeanTween.move(gameObject, transform.position + gameObject.transform.forward * 10000f, 4f);

        }
        else if (isGrounded && !isAttacking)
        {
            // A first hit on a plain grounded dragon turns it toward the player; Update then
            // attacks once it is within range.
            isAttacking = true;
            NavMeshAgent agent = GetComponent<NavMeshAgent>();
            anim.SetTrigger("GroundGotHit");
            agent.Stop();
            Constants.FireDragonAttackStart = true;

            agent.SetDestination(player.position);
        }
        else if (isGrounded && isAttacking && canHit)
        {
            // Hit after attacking: the fire is cut, the pending breath is cancelled and a fresh
            // attack is queued 5 seconds later.
            fire.Stop();
            StopAllCoroutines();
            StartCoroutine(GroundAttackAfterDelay(5f));
            mainController.StartSlowMotion(0, 0.5f);
            anim.SetTrigger("GroundGotHit");
        }
        else if (isGrounded && isAttacking && !canHit)
        {
            NavMeshAgent agent = GetComponent<NavMeshAgent>();
            anim.SetTrigger("GroundGotHit");
            agent.Stop();
            // Hit while still chasing: the dragon pauses and re-targets the player after 0.5
            // seconds.
            StartCoroutine(RestartMovingAfterDelay(0.5f, agent));
        }
        // For airborne dragons, setting isHit stops the current attack from ending the game; an
        // active breath is also stopped before it reaches PlayerHit.
        if (!isGrounded)
        {
            isHit = true;
            if (isFirring)
            {
                fire.Stop();
                StopAllCoroutines();
            }

        }
    }
    /// <summary>
    /// Follows the same branches as GotHit but plays no hit animation and does not raise isHit. A
    /// chasing dragon also pauses for 5 seconds here instead of 0.5.
    /// </summary>
    void GotAlerted()
    {

        if (isDead)
            return;

        if (isGroundToAir && isGrounded)
        {
            isGrounded = false;
            StopAllCoroutines();
            StartCoroutine(groundToAirTransition());
        }
        else if (isGrounded && isRunner)
        {
            if (isRunningAway)
                return;

            StopAllCoroutines();
            isRunningAway = true;
            NavMeshAgent agent = GetComponent<NavMeshAgent>();
            agent.Stop();
            if (PreferenceManager.getGameTutorialShowin())
                agent.SetDestination(runAwayPos.position);

        }
        else if (isGrounded && !isAttacking)
        {
            isAttacking = true;
            NavMeshAgent agent = GetComponent<NavMeshAgent>();
            agent.Stop();

            agent.SetDestination(player.position);
        }
        else if (isGrounded && isAttacking && canHit)
        {
            fire.Stop();
            StopAllCoroutines();
            StartCoroutine(GroundAttackAfterDelay(5f));
            mainController.StartSlowMotion(0, 0.5f);
        }
        else if (isGrounded && isAttacking && !canHit)
        {
            NavMeshAgent agent = GetComponent<NavMeshAgent>();
            agent.Stop();
            // The agent is passed in so the coroutine can re-target it after the wait.
            StartCoroutine(RestartMovingAfterDelay(5f, agent));
        }
    }

    IEnumerator groundToAirTransition()
    {
        yield return new WaitForSeconds(groundToAirTransitionDelay);
        // The agent is destroyed so it stops steering the transform, leaving the tweens in full
        // control.
        NavMeshAgent forDestroy = GetComponent<NavMeshAgent>();
        anim.Play("flyBegin");
        Destroy(forDestroy);
        yield return new WaitForSeconds(2f);

        // The position tween takes 5 seconds and rotation takes 4. The wait below lets both finish
        // before the Animator is switched back on.
        LeanTween.moveLocal(gameObject, flightPos, 5f);
        LeanTween.rotateLocal(gameObject, Vector3.zero, 4f);
        yield return new WaitForSeconds(5f);
        GetComponent<Animator>().enabled = true;
        isBackInAir = true;

    }

    void PlayerHit()
    {
        if (!isHit)
        {
            Constants.isGameOver = true;
        }

    }

    /// <summary>
    /// Sets isAttacking again before attacking, so the wandering loop stays stopped.
    /// </summary>
    IEnumerator GroundAttackAfterDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        isAttacking = true;
        GroundAttack();
    }

    IEnumerator RestartMovingAfterDelay(float delay, NavMeshAgent agent)
    {
        yield return new WaitForSeconds(delay);
        // The wait lets the agent be destroyed meanwhile, for example by the take-off transition;
        // Unity's null check then skips re-targeting.
        if (agent != null)
        {
            agent.Stop();
            agent.SetDestination(player.position);
        }
    }

    void GroundAttack()
    {
        // Marks the attack as started, so Update stops checking the player distance.
        canHit = true;
        if (isFireBreather)
        {
            anim.SetTrigger("GroundBreath");
            StartCoroutine(dragonBreath(2f, 0.5f));
        }
        else
        {
            // Picks one of the two claw animations with even odds; both call PlayerHit one second
            // later.
            if (Random.Range(0f, 100f) > 50f)
            {
                anim.SetTrigger("GroundAttack1");
                StartCoroutine(attackHitAfterDelay(1f));
            }
            else
            {
                anim.SetTrigger("GroundAttack2");
                StartCoroutine(attackHitAfterDelay(1f));
            }
            Methods.playSound(Constants.getAudioFromContainer("DragonClaw"));
        }

    }

    /// <summary>
    /// With arguments 2 and 0.5, the fire starts after 0.5 seconds and PlayerHit runs at 2.5
    /// seconds. StopAllCoroutines before then cancels the hit, the achievement and the fire stop.
    /// </summary>
    IEnumerator dragonBreath(float time, float delay)
    {
        yield return new WaitForSeconds(delay);
        fire.Play();
        Methods.playSound(Constants.getAudioFromContainer("DragonFire"));
        yield return new WaitForSeconds(time);
        PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER");
        PlayerHit();
        fire.Stop();
    }

    IEnumerator randomMoveGround()
    {
        yield return new WaitForSeconds(startMoveDelay);
        // Every 10 to 30 seconds, picks a point 50 to 80 units ahead of the current facing. The
        // loop ends once the dragon attacks or leaves the ground.
        while (isGrounded && !isAttacking)
        {
            NavMeshAgent agent = GetComponent<NavMeshAgent>();
            agent.Stop();
            agent.SetDestination(transform.position + transform.forward * Random.Range(50f, 80f));
            yield return new WaitForSeconds(Random.Range(10f, 30f));
        }

    }

    IEnumerator attackHitAfterDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        PlayerHit();
    }

    public void AlertDragon(DragonController source)
    {
        // Setting isAlert before GotAlerted makes repeated alerts, and a later first hit, skip the
        // alert step.
        if (!isAlert)
        {
            isAlert = true;
            GotAlerted();
        }
    }

    private void FallingHitGround()
    {
        anim.SetTrigger("HitGround");
        // Disables this object's Animator after the landing trigger is set.
        GetComponent<Animator>().enabled = false;
    }
}

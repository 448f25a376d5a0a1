/*
 * Drives a reused enemy from spawn to recycle. onSpawn copies the EnemyDO values, caches the
 * player and starts one self-restarting movement coroutine, chosen by mission type and by whether
 * a NavMeshAgent is present. In StandAndDeliver the enemy closes on the player and switches to the
 * startFire loop once close enough. In PointAtoB it runs for the exit transform and recycles
 * itself near it. setDamage lowers health, and on the first lethal hit it halts firing and
 * movement, plays the death hooks, raises OnEnemyKilled and recycles after a delay. Because the
 * step loops restart themselves by name, StopCoroutine with that same name is what halts them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;




public class EnemyScript_old : MonoBehaviour {

    /// <summary>
    /// These bounds are integers, so Random.Range picks a whole extra stop distance from 1 to 9,
    /// since the upper bound is exclusive.
    /// </summary>
    private const int MIN_RAND_STOP = 1;
    private const int MAX_RAND_STOP = 10;
    /// <summary>
    /// An exit-bound enemy recycles once its distance to the exit is at or under this.
    /// </summary>
    private const float EXIT_DISTANCE_OFFSET = 5;
    /// <summary>
    /// The sign flips on each simple StandAndDeliver step, nudging the enemy ±0.000001 along its
    /// local x, so two steps cancel.
    /// </summary>
    private float offsetForShake = -1;

    /// <summary>
    /// Random per spawn; with stopDistance 10, the NavMesh enemy halts somewhere between 11 and 19
    /// units from the player.
    /// </summary>
    private float distanceOffset;

    public static event System.Action OnEnemyKilled;
    public static event System.Action OnEnemyExit;

    protected EnemyDO myData = new EnemyDO();



    /// <summary>
    /// Health at spawn, used as the denominator of the health bar fraction.
    /// </summary>
    private float MAX_HEALTH;
    public Canon gun;
    public GameObject healthBar;
    public float rotationSpeed;


    private GameObject target;
    private Bullet hitBullet;

    private PlayerScript_old playerScript;
    /// <summary>
    /// Set by startFiring and cleared by stopFiring; the StandAndDeliver steps skip approach work
    /// while it is true.
    /// </summary>
    private bool isFiring;
    /// <summary>
    /// Guards the death bookkeeping in setDamage so it runs once per spawn, and ends the PointAtoB
    /// loops.
    /// </summary>
    private bool isAlive;

    private Transform targetTransform;
    private NavMeshAgent agent;

    private float distance;
    private RaycastHit hit;

    public Transform firePosition;
    public GameObject MuzzleFlash;
    public GameObject fireComponent;

    public GameObject Head;
    private Vector3 MuzzleScale;
    public AudioSource deathSound;

    HudScript hud;

    /// <summary>
    /// Chooses between a raycast that must hit the player and damage applied on every shot
    /// regardless.
    /// </summary>
    public bool isRayCastFire;
    private Transform exitTransform;
    public ModelAnimatorScript animScript;
    public bool deathAnimFix;
    public bool isSoldier;
    public AudioSource[] randomSoldierSounds;

    private float pDistance;

    public bool disableFireEffect;

    // Use this for initialization
    void Start () {
	}

    /// <summary>
    /// Resets a reused enemy for a new life. It must run before any coroutine here, because it
    /// fills target, playerScript and agent, which they read.
    /// </summary>
    public void onSpawn(EnemyDO pData, Transform exitTransform){
        Constants.totalSpawn++;
        myData.copyValues(pData);
        // agent doubles as the first-spawn flag: the player lookup and the muzzle scale are cached
        // once. On an object without a NavMeshAgent, agent stays null and these lookups repeat on
        // every spawn.
        if (agent == null)
        {
            
            agent = this.gameObject.GetComponent<NavMeshAgent>();

            target = GameObject.FindGameObjectWithTag("Player");
            targetTransform = target.transform;
            playerScript = target.GetComponent<PlayerScript_old>();

            if (MuzzleFlash != null)
            {
                // The muzzle's authored scale, restored before each flash tween shrinks it to
                // zero.
                MuzzleScale = MuzzleFlash.transform.localScale;

            }
        }  

        MAX_HEALTH = myData.health;
        if (agent != null)
        {
            agent.speed = myData.moveSpeed;
        }
        isAlive = true;
        isFiring = false;
        // Undoes the death state of a previous life: full bar, collider back on, head shown.
        healthBar.transform.localScale = Vector3.one;

        GetComponent<Collider>().enabled = true;
        if(Head != null ){
            Head.SetActive(true);
        }

        hud = GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>();

        if (LMC.currentLevelData != null)
        {
            switch (LMC.currentLevelData.missionType)
            {
                case LevelData.MissionType.StandAndDeliver:
                    
                    if (agent != null) {

                        agent.enabled = true;
                        agent.stoppingDistance = 0;
                        distanceOffset = Random.Range(MIN_RAND_STOP, MAX_RAND_STOP);

                        agent.SetDestination(targetTransform.position);
                        StartCoroutine("SADmoveToTargetNavMesh");
                    }  
                    else{
                        transform.LookAt(target.transform);
                        StartCoroutine("SADmoveToTargetSimple");
                    }
                    break;
                case LevelData.MissionType.PointAtoB:

                    // From here on targetTransform is the exit, not the player, so the PointAtoB
                    // loops measure distance toward the exit.
                    targetTransform = exitTransform;

                    if (agent != null)
                    {

                        agent.enabled = true;
                        agent.stoppingDistance = 0;

                        StartCoroutine("PABmoveToTargetNavMesh");
                    }
                    else
                    {
                        StartCoroutine("PABmoveToTargetSimple");
                    }
                    break;
                   
                    

            }  
        }
        
        if( animScript != null )
        {
            animScript.playAnim(ANIMSTATES.Infantry.RUNNING);
        }

        if( isSoldier)
        {
            // Random.Range(0,100) yields 0 to 99, so values 81 to 99 give a 19% chance of a random
            // soldier sound.
            int randomNum = Random.Range(0, 100);
            if (randomNum > 80)
            {
                Methods.playSound(randomSoldierSounds[Random.Range(0 , randomSoldierSounds.Length )]);
            }

        }
    }

    /// <summary>
    /// One step per frame end. While the player lives and play goes on, it either refreshes the
    /// destination or, once within stopDistance plus the random offset, stops the agent and starts
    /// firing. Distance is not checked again while firing, so the enemy holds its position.
    /// </summary>
    IEnumerator SADmoveToTargetNavMesh()
    {
        yield return new WaitForEndOfFrame();
         
        if (target != null)
        {
            if (!playerScript.isPlayerDead() && !LMC.gameplayOver)
            {
                if( !isFiring ){
                    distance = Vector3.Distance(targetTransform.position, transform.position);
                    if (distance <= this.myData.stopDistance + distanceOffset )
                    {
                        if (!isFiring)
                        {
                            agent.Stop();
                            
                            startFiring();
                        }
                    }
                    else
                    {
                        agent.destination = targetTransform.position;
                    }

                }
               
            
            }
            else
            {
                // If the player is dead or gameplay is over, a firing enemy stops shooting and
                // halts its agent and animation.
                if (isFiring)
                {
                    stopFiring();


                    if (this.agent != null)
                    {
                        agent.Stop();
                    }


                    if (animScript != null)
                    {
                        animScript.stopAnim();
                    }
                    
                    StopCoroutine("SADmoveToTargetNavMesh");
                    

                }
                
            }
        }

        // Restarting by name, rather than looping, lets stopMovement end the chain with
        // StopCoroutine.
        yield return Methods._sync(this);
        StartCoroutine("SADmoveToTargetNavMesh");

        
    }

    // Make sure we got to the location (based on the agent settings)
    protected bool pathComplete() {
        // Arrival means being within stopping distance and either still holding a path or standing
        // still.
        if (Vector3.Distance(agent.destination, agent.transform.position) <= agent.stoppingDistance) {
            if (agent.hasPath || agent.velocity.sqrMagnitude == 0f) {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// Steers without a NavMeshAgent. It turns toward the player by Slerp at rotationSpeed times
    /// deltaTime and walks forward at moveSpeed. Within stopDistance, with no random offset here,
    /// it faces the player squarely and fires.
    /// </summary>
    IEnumerator SADmoveToTargetSimple()
    {
        yield return new WaitForEndOfFrame();
        
        if (target != null)
        {
            
            if (!playerScript.isPlayerDead() && !LMC.gameplayOver)
            {

                offsetForShake *= -1;
                this.transform.Translate(offsetForShake * 0.000001f, 0 ,0);
                distance = Vector3.Distance(targetTransform.position, transform.position);
                if (distance > myData.stopDistance)
                {
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), rotationSpeed * Time.deltaTime);
                    transform.position += transform.forward * myData.moveSpeed * Time.deltaTime;
                }
                else
                {
                    if (!isFiring)
                    {
                        transform.LookAt(targetTransform.position);
                        startFiring();
                    }
                }
            }
            else
            {
                if (isFiring)
                {
                    stopFiring();

                    StopCoroutine("SADmoveToTargetSimple");
                } 
            }
        }

        yield return Methods._sync(this);
        StartCoroutine("SADmoveToTargetSimple");

    }


    /// <summary>
    /// Unlike the StandAndDeliver steps, this is a single loop. It ends when the player dies, this
    /// enemy dies or gameplay ends, and then stops the agent and the animation.
    /// </summary>
    IEnumerator PABmoveToTargetNavMesh()
    {
        float distanceOld = Vector3.Distance(transform.position, targetTransform.position);

        while (!playerScript.isPlayerDead() && this.isAlive && !LMC.gameplayOver)
        {
            yield return new WaitForEndOfFrame();

            agent.destination = targetTransform.position;

            // distanceOld was measured on the previous pass, so the recycle reacts to where the
            // enemy was one step ago. Within 5 units it recycles.
            if( distanceOld <= EXIT_DISTANCE_OFFSET)
            {
                PABRecycle();
                
            }

            distanceOld = Vector3.Distance(transform.position, targetTransform.position);


            yield return Methods._sync(this);

        }


        agent.Stop();

        if (animScript != null)
        {
            animScript.stopAnim();
        }

    }


    IEnumerator PABmoveToTargetSimple()
    {
        // The same exit run without an agent: each step, Slerp turns toward the exit and the enemy
        // moves forward at moveSpeed.
        float distanceOld = Vector3.Distance(transform.position, targetTransform.position);

        while (!playerScript.isPlayerDead() && this.isAlive && !LMC.gameplayOver)
        {
            yield return new WaitForEndOfFrame();

            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetTransform.position - transform.position), rotationSpeed * Time.deltaTime);
            transform.position += transform.forward * myData.moveSpeed * Time.deltaTime;

            if (distanceOld <= EXIT_DISTANCE_OFFSET)
            {
                PABRecycle();

            }

            distanceOld = Vector3.Distance(transform.position, targetTransform.position);


            yield return Methods._sync(this);

        }

        
        if (animScript != null)
        {
            animScript.stopAnim();
        }

    }


    void stopFiring(){

        if (this.agent != null)
        {
            agent.Stop();
        }
        

        isFiring = false;
        // Stops every running startFire by name, ending the shot chain.
        StopCoroutine("startFire");
    }

    void startFiring(){
        // Runs the subclass hook before the first shot, so it can capture state that OnGunFired
        // relies on, such as the commando's gun scale.
        OnStartingFire();
        isFiring = true;
        StartCoroutine("startFire");

    }



    void OnTriggerEnter(Collider collider){

    }



    /// <summary>
    /// Exit path for PointAtoB: raises OnEnemyExit and frees the scene slot at once, with no death
    /// bookkeeping or delay.
    /// </summary>
    void PABRecycle()
    {
        if (OnEnemyExit != null)
        {
            OnEnemyExit();
        }
        
        LMC.totalEnemyUnitsInScene--;
        this.Recycle();
    }

    void updateHealthBar(){
       

        // Only positive health rescales the bar. With 100 max and 75 left, the x scale becomes
        // 0.75, and a lethal hit leaves the last positive width.
        if( myData.health > 0 ){
            float healthFraction = myData.health / MAX_HEALTH;
            Vector3 barScale = healthBar.transform.localScale;
            healthBar.transform.localScale = new Vector3(healthFraction, barScale.y, barScale.z);
        }
        
    }

    /// <summary>
    /// Returns true whenever health is at or below zero, including hits on an enemy already dead.
    /// For example, 10 health and 25 damage leave -15 and return true. The kill steps run once,
    /// guarded by isAlive.
    /// </summary>
    public bool setDamage(float damage)
    {
        myData.health -= damage;
        updateHealthBar();

        if ( myData.health <= 0)
        {
            if (isAlive)
            {

                LMC.g_enemyUnitsRemaining--;
                // PointAtoB enemies free their scene slot here, because a killed one leaves its
                // movement loop and never reaches PABRecycle.
                if (LMC.currentLevelData.missionType == LevelData.MissionType.PointAtoB)
                {
                    LMC.totalEnemyUnitsInScene--;
                    Debug.Log("Death Recycle : " + LMC.totalEnemyUnitsInScene);
                }
                

                if (Head)
                {
                    Head.SetActive(false);
                }

                isAlive = false;
                // The collider goes off first, then the shot chain and the movement chain are
                // stopped by name, and then the agent is disabled.
                transform.GetComponent<Collider>().enabled = false;
                stopFiring();
                stopMovement();

                if (this.agent != null)
                {
                    agent.enabled = false;
                }

                if (deathAnimFix)
                {
                    // Sinks the body 0.9 units over one second alongside the death animation.
                    LeanTween.moveY(gameObject, transform.position.y - 0.9f, 1);
                }
                playDeathAnimation();

                // Recycles after myData.recycleDelay seconds, leaving time for the death
                // animation.
                StartCoroutine("recycleSelf");

                if (OnEnemyKilled != null)
                {
                    OnEnemyKilled();
                }
                
            }

            

            return true;
        }
        return false;


    }

    protected void stopMovement()
    {
        // Mirrors the coroutine choice made in onSpawn, using the same agent check to pick which
        // named chain to stop.
        switch (LMC.currentLevelData.missionType)
        {
            case LevelData.MissionType.StandAndDeliver:
                if (this.agent != null)
                {
                    StopCoroutine("SADmoveToTargetNavMesh"); 
                }
                else
                {
                    StopCoroutine("SADmoveToTargetSimple");
                }
                break;
            case LevelData.MissionType.PointAtoB:
                if (this.agent != null)
                {
                    StopCoroutine("PABmoveToTargetNavMesh");
                }
                else
                {
                    StopCoroutine("PABmoveToTargetSimple");
                }
                break;


        }


    }



    IEnumerator recycleSelf(){

        yield return new WaitForSeconds(myData.recycleDelay);
        this.Recycle();

    }
  

    public virtual void playDeathAnimation()
    {
        Methods.playSound(deathSound);
    }


    /// <summary>
    /// Each shot waits for frame end and fires only while the player lives. It then waits fireRate
    /// seconds and restarts itself; once the player is dead, the chain ends.
    /// </summary>
    IEnumerator startFire(){

        yield return new WaitForEndOfFrame();
         
        if (!playerScript.isPlayerDead())
        {

            // Falls back to the enemy's own position when no firePosition is assigned.
            Vector3 position = (firePosition == null) ? transform.position : firePosition.position;


            OnGunFired();
            

            if (!isRayCastFire)
            {
                playerScript.setDamage(myData.fireDamage);
                playerScript.CalculateEnemyDirection(gameObject.transform);
            }
            else{
                // Ray range is 1.5 times stopDistance, for example 15 units for a stopDistance of
                // 10. Damage lands only when the first hit carries the Player tag.
                if (Physics.Raycast(position, fireComponent.transform.forward, out hit, myData.stopDistance * 1.5f))
                {
                    if (hit.transform.tag.Equals("Player") )
                    {
                        playerScript.setDamage(myData.fireDamage);
                        playerScript.CalculateEnemyDirection(gameObject.transform);
                    }
                }

                Debug.DrawRay(position, fireComponent.transform.forward * (myData.stopDistance * 1.5f), Color.yellow);
            }
      

            yield return new WaitForSeconds(myData.fireRate);
            StartCoroutine("startFire");
        }

    }

    public virtual void OnGunFired()
    {
        if( !disableFireEffect)
        {
            // Turns the enemy to face the player's position before the muzzle flash.
            Vector3 playerPosition = playerScript.transform.position;
            Vector3 lookPosition = new Vector3(playerPosition.x, playerScript.transform.position.y, playerScript.transform.position.z);

            transform.LookAt(lookPosition);

            if (MuzzleFlash != null)
            {
                animateMuzzle();

            }
        }
    }

    public virtual void OnStartingFire()
    {

    }

    void animateMuzzle()
    {
         
        MuzzleFlash.SetActive(true);
        // Restores the full scale first, since the last tween left it at zero.
        MuzzleFlash.transform.localScale = MuzzleScale;
		// Shrinks to zero over 0.1 s, then onMuzzleComplete hides the flash.
		LeanTween.scale(MuzzleFlash, Vector3.zero, 0.1f).setOnComplete(onMuzzleComplete);
        
    }
    void onMuzzleComplete()
    {
        MuzzleFlash.SetActive(false);
    }

    /// <summary>
    /// Returns the player object found in onSpawn; it is null before the first spawn.
    /// </summary>
    public GameObject getTarget()
    {
        return target;
    }
}

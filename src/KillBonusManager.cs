/*
 * Hands out drops and runs death sequences for enemies and destructible furniture. Start waits,
 * then hooks giveBonus onto the onDeath event of each object tagged as enemy, except in survival
 * mode, where SurvialOnDeath hooks spawned enemies instead; TutorialEnemies and
 * WazirTransformation hook others the same way. On a death, giveBonus may spawn an instant pickup,
 * updates kill counters, logs an analytics event and starts AnimateDeath. AnimateDeath plays the
 * death, drops gifts and items, then destroys the object or hands it to its HealthController for
 * rebirth.
 */
using UnityEngine;
using System.Collections;

public class KillBonusManager : MonoBehaviour
{
    //Gameobj to spawned to drop spacial gifts
    public GameObject gift1;
    public GameObject gift2;
    public GameObject gift3;
    public GameObject key;
    public GameObject card;
    public GameObject Knight;
    public GameObject Cyclone;
    public GameObject HolyEffect;
    
    public GameObject Gun;
    public GameObject Uniform;
    private GameObject[] KillObjects;


    public HudScript_old hud;
    public GameObject healthBonus;
    public GameObject cashBonus;
    public GameObject TimeBonus;
  
    public TextMesh killedbar;

    /// <summary>
    /// Enemies left in non-survival modes: incremented per tagged enemy in Start and decremented by
    /// giveBonus. In survival it is 10000 once any tagged enemy exists, so kills alone keep it
    /// above zero for 10000 deaths.
    /// </summary>
    private int enemyCount;
    private int enemiesKilled;
    /// <summary>
    /// Each given object needs a HealthController, or the subscription throws on the null
    /// component.
    /// </summary>
    public void TutorialEnemies(GameObject Enemy1, GameObject Enemy2)
    {
        Enemy1.GetComponent<HealthController>().onDeath += giveBonus;
        Enemy2.GetComponent<HealthController>().onDeath += giveBonus;
    }
    /// <summary>
    /// Runs as a coroutine, so the tag search happens 2.2 seconds in and finds only enemies present
    /// at that moment.
    /// </summary>
    IEnumerator Start()
    {
       
        yield return new WaitForSeconds(2.2f);

        KillObjects = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);

        foreach(GameObject KillObject in KillObjects)
        {
           
            // The mode check sits inside the loop, so with no tagged enemies enemyCount stays 0
            // even in survival, and survival subscribes nobody here.
            if (Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL)
            {
                enemyCount = 10000;
            }else
            {
                enemyCount++;
                KillObject.GetComponent<HealthController>().onDeath += giveBonus;
            }
        }
   }
    /// <summary>
    /// Subscription path for survival mode; calling it twice for one object makes a single death
    /// run giveBonus twice.
    /// </summary>
    public void SurvialOnDeath(GameObject go)
    {
        
        go.GetComponent<HealthController>().onDeath += giveBonus;
    }
	// Update is called once per frame
	void Update () {

   }

    /// <summary>
    /// onDeath handler. Counts the kill session-wide, spawns an instant pickup only when
    /// canGiveBonus is set, then starts AnimateDeath either way, bumps the local and survival
    /// counters, logs the event and decrements enemyCount.
    /// </summary>
    private void giveBonus(GameObject GO, bool isReBirthEnemy)
    {
        Constants.enemieskilledinSession++;
        HealthController enemyHealth = GO.GetComponent<HealthController>();

        if (enemyHealth.canGiveBonus)
        {
            //calculating position of the bonus 
            Vector3 position = new Vector3(GO.transform.position.x, GO.transform.position.y , GO.transform.position.z);
            GameObject bonus;
            switch (GO.GetComponent<HealthController>().characterType)
            {
                case HealthController.ObjectType.ENEMY:
                    // One pickup of the enemy's dropType is spawned at its position with its
                    // dropValue; any other dropType spawns nothing.
                    switch (enemyHealth.dropType)
                    {
                        case Bonus.BonusType.CASH: //if enemy have cash bonus
                            bonus = (GameObject)Instantiate(cashBonus, position, GO.transform.rotation);
                            bonus.GetComponent<Bonus>().value = enemyHealth.dropValue;
                            break;
                        case Bonus.BonusType.HEALTH://if enemy have HealthBonus
                            bonus = (GameObject)Instantiate(healthBonus, position, GO.transform.rotation);
                            bonus.GetComponent<Bonus>().value = enemyHealth.dropValue;
                            break;
                        case Bonus.BonusType.TIME:
                            bonus = (GameObject)Instantiate(TimeBonus, position, GO.transform.rotation);
                            bonus.GetComponent<Bonus>().value = enemyHealth.dropValue;
                            break;

                    }
                    break;


                case HealthController.ObjectType.FURNITURE://if Prpo is Furniture 
                    // Half the time, then two independent 60% rolls: health and time each drop
                    // with chance 0.5 × 0.6 = 0.3, and both together with 0.5 × 0.6 × 0.6 = 0.18.
                    if (Random.Range(0.0f, 1.0f) > 0.5f)
                    {
                        if (Random.Range(0.0f, 1.0f) <= 0.6f)
                        {
                            
                           Instantiate(healthBonus, position, GO.transform.rotation); }
                        if (Random.Range(0.0f, 1.0f) <= 0.6f)
                        {
                            
                            Instantiate(TimeBonus, position, GO.transform.rotation);
                       }
                     

                    }
                    break;
                
                default:

                    break;
            }
        }
        StartCoroutine(AnimateDeath(GO,isReBirthEnemy));
        enemiesKilled++;

        if (Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL)
            Constants.lastSurvKilled++; 

        // Built from mode, level and running kill count; in level 3 the second kill logs the mode
        // prefix followed by Mission3:Enemy2Killed.
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.Return_Game_Mode() + "Mission" + Constants.Selected_Level + ":Enemy" + enemiesKilled + "Killed");
        
        enemyCount--;
    }

    /// <summary>
    /// Every path reads AIController, EnemiesType, bloodSpillScript and HealthController from GO,
    /// so GO needs all of them. Timeline: optional one-second death pose, blood spill, one second,
    /// drops, five seconds, then removal or rebirth.
    /// </summary>
    IEnumerator AnimateDeath(GameObject GO,bool isReBirth=false)
    {

         // Rebirth path: AI, collider and NavMeshAgent are switched off before the pose so the
         // body no longer moves or collides while State 2 plays.
         if (isReBirth) //////////// this is for remove enemy's king and queen  
        {
        GO.GetComponent<AIController>().enabled=false;
        GO.GetComponent<CapsuleCollider>().enabled = false;

        if (GO.GetComponent<AIController>().lineofsight != null)
        {
            GO.GetComponent<AIController>().lineofsight.SetActive(false);
        }
        GO.GetComponent<NavMeshAgent>().enabled = false;
        GO.GetComponent<Animator>().SetInteger("State", 2);
        GO.GetComponent<Animator>().SetInteger("DeathType", GO.GetComponent<HealthController>().DeathType);
        yield return new WaitForSeconds(1.0f);

        }

        //Enable bloodspills
       if (GO.GetComponent<EnemiesType>().MummyClothRemove)
        {
            // For mummies State and DeathType go back to 0 before the blood spill, overriding what
            // the rebirth path just set.
            GO.GetComponent<Animator>().SetInteger("State", 0);///////// this is for mummy deathspills
            GO.GetComponent<Animator>().SetInteger("DeathType", 0);
        }
    

        GO.GetComponent<bloodSpillScript>().spillBloodHandler();

        yield return new WaitForSeconds(1.0f);
        HealthController GoController = GO.GetComponent<HealthController>();

        

        Vector3 position = new Vector3(GO.transform.position.x, GO.transform.position.y, GO.transform.position.z);

        switch (GO.GetComponent<HealthController>().characterType)
        {
            case HealthController.ObjectType.ENEMY:
                // The templates are retyped to the enemy's drop; with any other dropType they keep
                // the type and value they last had.
                switch (GoController.dropType)
                {
                    case Bonus.BonusType.CASH: //if enemy have cash bonus
                        gift1.GetComponent<Bonus>().bonusType = Bonus.BonusType.CASH;
                        gift1.GetComponent<Bonus>().value = GoController.dropValue;
                        gift2.GetComponent<Bonus>().bonusType = Bonus.BonusType.CASH;
                        gift2.GetComponent<Bonus>().value = GoController.dropValue;
                        gift3.GetComponent<Bonus>().bonusType = Bonus.BonusType.CASH;
                        gift3.GetComponent<Bonus>().value = GoController.dropValue;
                        break;
                    case Bonus.BonusType.HEALTH://if enemy have HealthBonus
                        gift1.GetComponent<Bonus>().bonusType = Bonus.BonusType.HEALTH;
                        gift1.GetComponent<Bonus>().value = GoController.dropValue;
                        gift2.GetComponent<Bonus>().bonusType = Bonus.BonusType.HEALTH;
                        gift2.GetComponent<Bonus>().value = GoController.dropValue;
                        gift3.GetComponent<Bonus>().bonusType = Bonus.BonusType.HEALTH;
                        gift3.GetComponent<Bonus>().value = GoController.dropValue;
                        break;
                    case Bonus.BonusType.TIME:
                        gift1.GetComponent<Bonus>().bonusType = Bonus.BonusType.TIME;
                        gift1.GetComponent<Bonus>().value = GoController.dropValue;
                        gift2.GetComponent<Bonus>().bonusType = Bonus.BonusType.TIME;
                        gift2.GetComponent<Bonus>().value = GoController.dropValue;
                        gift3.GetComponent<Bonus>().bonusType = Bonus.BonusType.TIME;
                        gift3.GetComponent<Bonus>().value = GoController.dropValue;
                        break;

                }
                break;


            case HealthController.ObjectType.FURNITURE://if Prpo is Furniture 
                // The same 0.5 then 0.6 and 0.6 rolls as in giveBonus, drawn fresh, so one
                // furniture death can yield up to four pickups.
                if (Random.Range(0.0f, 1.0f) > 0.5f)
                {
                    if (Random.Range(0.0f, 1.0f) <= 0.6f)
                    {

                        Instantiate(healthBonus, position, GO.transform.rotation);
                    }
                    if (Random.Range(0.0f, 1.0f) <= 0.6f)
                    {

                        Instantiate(TimeBonus, position, GO.transform.rotation);
                    }


                }
                break;
        }

        // Needs the AIController gift flag and all three templates; Random.Range with int bounds
        // excludes 3, so gift1, gift2 and gift3 each have a one-third chance, with a HolyEffect
        // half a unit above the body.
        if (GO.GetComponent<AIController>().have_gifts && gift1 != null && gift2 != null && gift3 != null)//it is the way to check if drops are active and spawn gift__
        {

            int spawnNo = Random.Range(0, 3);
            if (spawnNo == 0)
            {
                GameObject explsion1 = (GameObject)Instantiate(HolyEffect, new Vector3(GO.transform.position.x, GO.transform.position.y + 0.5f, GO.transform.position.z), Quaternion.identity);
                // The template is moved first because Instantiate(gift1) copies the template's
                // position.
                gift1.transform.position = new Vector3(GO.transform.position.x, GO.transform.position.y + 0.5f, GO.transform.position.z);
                Instantiate(gift1);
            }
            else if (spawnNo == 1)
            {
                GameObject explsion2 = (GameObject)Instantiate(HolyEffect, new Vector3(GO.transform.position.x, GO.transform.position.y + 0.5f, GO.transform.position.z), Quaternion.identity);
                gift2.transform.position = new Vector3(GO.transform.position.x, GO.transform.position.y + 0.5f, GO.transform.position.z);
                Instantiate(gift2);
            }
            else if (spawnNo == 2)
            {
                GameObject explsion3 = (GameObject)Instantiate(HolyEffect, new Vector3(GO.transform.position.x, GO.transform.position.y + 0.5f, GO.transform.position.z), Quaternion.identity);/////////////// this is the implode of the gift
                gift3.transform.position = new Vector3(GO.transform.position.x, GO.transform.position.y + 0.5f, GO.transform.position.z);
                Instantiate(gift3);
            }
        }
        // Key, card, gun and uniform each drop on their own AIController flag, only if assigned,
        // so one death can yield several items.
        if (GO.GetComponent<AIController>().have_key && key != null)//////// this is for instantiate the key
        {
            key.transform.position = new Vector3(GO.transform.position.x, GO.transform.position.y + 0.5f, GO.transform.position.z);


            Instantiate(key);

        }
        if (GO.GetComponent<AIController>().have_card && card != null)///////////// this is for instatiate the card
        {
            card.transform.position = new Vector3(GO.transform.position.x, GO.transform.position.y + 0.5f, GO.transform.position.z);

            Instantiate(card);
        }


        if (GO.GetComponent<AIController>().have_Gun && Gun != null)///////////// this is for instatiate the gun
        {
            Gun.transform.position = new Vector3(GO.transform.position.x, GO.transform.position.y + 0.5f, GO.transform.position.z);

            Instantiate(Gun);
        }


        if (GO.GetComponent<AIController>().Droping_Uniform && Uniform != null)///////////// this is for instatiate the uniform
        {
            Uniform.transform.position = new Vector3(GO.transform.position.x, GO.transform.position.y + 0.5f, GO.transform.position.z);

            Instantiate(Uniform);
        }


        yield return new WaitForSeconds(5.0f);//////////////// this is the wait of the death after spill and implode

        
         if (!isReBirth)
        {
            // Mummies are destroyed by AllowMummyTORun three seconds later, eight seconds after
            // the drops; other objects are destroyed at once.
            if (GO.GetComponent<EnemiesType>().MummyClothRemove)
            {
                StartCoroutine(AllowMummyTORun(GO));
            }
            else {

                Destroy(GO);
            }
        }
        else
        {

            // The AI is marked dead, its random attacks are stopped, and AI, colliders and
            // navigation are disabled again before the death pose is replayed.
            GO.GetComponent<AIController>().hudOverride = true;
            GO.GetComponent<AIController>().isDead = true;
            GO.GetComponent<AIController>().stopRandomAttack();
            GO.GetComponent<AIController>().enabled = false;
            if (GO.GetComponent<AIController>().lineofsight != null)
            {
                GO.GetComponent<AIController>().lineofsight.SetActive(false);
            }
            GO.GetComponent<CapsuleCollider>().enabled = false;
            GO.GetComponent<NavMeshAgent>().enabled = false;

            GO.GetComponent<Animator>().SetBool("IsAngry", false); /////////////////// this used for kings and queens
            GO.GetComponent<Animator>().SetBool("Attacking", false);
            GO.GetComponent<Animator>().SetInteger("State", 2);


            if (GO.GetComponent<EnemiesType>().MummyClothRemove)
            {
                // Random.Range(1, 11) yields 1 to 10: values 1 to 4 (40%) play the running death
                // via DeathType 3 and mummyDeathRun, values 5 to 10 (60%) explode the mesh.
                int mummyDeath = Random.Range(1, 11);
                if (mummyDeath < 5)
                {
                    GO.GetComponent<Collider>().enabled = false;
                    GO.GetComponent<Animator>().SetInteger("DeathType", 3);
                    GO.GetComponent<Animator>().SetTrigger("mummyDeathRun");
                }

                else
                {
                    GO.GetComponent<Collider>().enabled = false;
                    GO.GetComponent<HealthController>().ExplodeMesh();
                }
            }
            else
            {
                GO.GetComponent<Animator>().SetInteger("DeathType", GO.GetComponent<HealthController>().DeathType);
                if (GO.GetComponent<EnemiesType>().isSkeleton)
                    GO.GetComponent<HealthController>().skeletonHead.RemoveHead();
            }
            
            // After one second with root motion on, HealthController.ReBirth takes over, run as a
            // coroutine owned by this manager.
            GO.GetComponent<Animator>().applyRootMotion = true;
            yield return new WaitForSeconds(1f);
            StartCoroutine(GoController.ReBirth());

        }

    }

    public IEnumerator AllowMummyTORun(GameObject mummyObj)
    {
        yield return new WaitForSeconds(3f);
        Destroy(mummyObj);
    }

    /// <summary>
    /// Disables GO's collider, AI, movement and navigation, spawns a Cyclone at its pose, and four
    /// seconds later a HolyEffect. It then deactivates GO and spawns a Knight with the same
    /// position and rotation; the transform still reads after SetActive(false). The Knight's death
    /// goes through giveBonus; GO is only deactivated, not destroyed.
    /// </summary>
    public IEnumerator WazirTransformation(GameObject GO)
    {
        GO.GetComponent<Collider>().enabled = false;
        GO.GetComponent<AIController>().enabled = false;
        GO.GetComponent<Animator>().SetFloat("Translate", 0);
        GO.GetComponent<NavMeshAgent>().enabled = false;


        GameObject clone_1;
        GameObject clone_2;
        GameObject clone_3;

        clone_1 = (GameObject)Instantiate(Cyclone);
        clone_1.transform.position = GO.transform.position;
        clone_1.transform.rotation = GO.transform.rotation;

        yield return new WaitForSeconds(4.0f);

        clone_2 = (GameObject)Instantiate(HolyEffect);
        clone_2.transform.position = GO.transform.position;
        clone_2.transform.rotation = GO.transform.rotation;
        GO.SetActive(false);

        clone_3 = (GameObject)Instantiate(Knight);
        clone_3.transform.position = GO.transform.position;
        clone_3.transform.rotation = GO.transform.rotation;

        clone_3.GetComponent<HealthController>().onDeath += giveBonus;

    }

}

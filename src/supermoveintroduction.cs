/*
 * Runs two tutorial variants that share these scene references: in one, following enemies are shot
 * with the firing joystick; in the other, isSuperMoveTutorail, the tutorial ends with a press of
 * the super move button. Start waits one second and then, on the matching level while its stored
 * flag is not 1, hides the attack buttons and joysticks and shows the enemies. The joystick
 * variant also waits for the gun pick-up. The main sequence begins when pingTutorial is set, which
 * Update turns into one run of startSuperMoveTutorial. That run waits for the enemies to arrive,
 * prompts the player, waits for the kills or the button press, stores the completion flag, and
 * restores enemy AI, colliders and sight objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class supermoveintroduction : MonoBehaviour
{
    public GameObject forcedTutorialColliders;
    public GameObject gunPickUpColliders;

    public CNJoystick joystick;
    public GameObject supermoveEnemies;
    public Collider AttackButton;
    public GameObject SuperMoveButton;
    public GameObject firingJoystick;
    public GameObject SuperMovePointer;
    public GameObject HandAnim;
    public GameObject rotateAround;
    public GameObject[] enemies;
    public bool pingTutorial;
    public bool isTutorial;
    public Text TutorialMsg;
    public GameObject gunCollider, tutorialCollider;
    public GameObject punchButton, kickButton, spearButton;
    public bool isSuperMoveTutorail;
    public GameObject SuperMoveCollider;



    IEnumerator Start()
    {
        
        // None of the level checks below run during the first second of the level.
        yield return new WaitForSeconds(1f);
        Constants.enemySound = false; 

        // The joystick variant runs only on the superMoveTutorial level and only until
        // setSuperMoveTutorial stores its flag at the end of startSuperMoveTutorial.
        if (!isSuperMoveTutorail && Constants.Selected_Level == Constants.superMoveTutorial && PreferenceManager.getSuperMovetutorial() != 1)
        {
            punchButton.SetActive(false);
            kickButton.SetActive(false);
            spearButton.SetActive(false);
            SuperMoveButton.SetActive(false);
            firingJoystick.SetActive(false);
            supermoveEnemies.SetActive(true);
            gunPickUpColliders.SetActive(true);
            StartCoroutine(PickGun());
           
        }

        else if(isSuperMoveTutorail && Constants.Selected_Level == Constants.MagicMoveTutoral && PreferenceManager.getMagicMovetutorial() != 1)
        {
            // Resets the shared step counter that tutorialEnemyCatch increments.
            Constants.tutorialIncremental = 0;
			SuperMoveCollider.SetActive (true);
			punchButton.SetActive(false);
			kickButton.SetActive(false);
			spearButton.SetActive(false);
			SuperMoveButton.SetActive(false);
			firingJoystick.SetActive(false);
			supermoveEnemies.SetActive(true);
			gunPickUpColliders.SetActive(true);
        }
        else if (Constants.Selected_Level == Constants.superMoveTutorial || Constants.Selected_Level == Constants.MagicMoveTutoral)
        {
            // On a level whose tutorial is already done, the enemies still appear but the tutorial
            // text is hidden.
            supermoveEnemies.SetActive(true);
            TutorialMsg.gameObject.SetActive(false);
        }
    }
    void Update()
    {
        if (pingTutorial)
        {
            // Clearing the flag first means each setting of pingTutorial starts exactly one
            // coroutine.
            pingTutorial = false;

            StartCoroutine(startSuperMoveTutorial());
        }
    }

    IEnumerator PickGun()
    {
        TutorialMsg.gameObject.SetActive(true);
        TutorialMsg.text = "拿起枪。";
        // After resetting the pick-up counter, the loop checks once per frame until
        // Constants.gunEquiped becomes true.
        Constants.pickGun = 0;
        while (!Constants.gunEquiped)
        {
            yield return new WaitForEndOfFrame();
        }
        gunCollider.SetActive(false);
        TutorialMsg.text = " ";

        gunPickUpColliders.SetActive(false);
        forcedTutorialColliders.SetActive(true);
    }

    IEnumerator startSuperMoveTutorial()
    {
        int count = 0;
        // Without isTutorial, enemies are slowed to 0.55, their AI is turned off, their followers
        // start, and the matching control appears at once, with no waiting or prompts.
        if (!isTutorial)
        {
            for (int i = 0; i < enemies.Length; i++)
            {
                if (enemies[i] != null) {
                    EnemyPetrol ep = enemies[i].GetComponent<EnemyPetrol>(); 
                    if (ep){
						ep.movementSpeed = 0.55f;
                    }
                }
                // Under Unity's object equality, destroyed enemies compare equal to null and are
                // skipped.
                if (enemies[i] == null) continue;
                AIController enemyAI = enemies[i].GetComponent<AIController>();
				if (enemyAI) {
					enemyAI.enabled = false;
				}
                HealthController enemyHealth = enemies[i].GetComponent<HealthController>();
                if (enemyHealth && enemyHealth.superfollow)
                {
                    enemyHealth.superfollow.enabled = true;
                    enemyHealth.superfollow.startFollow = true;
                }
            }

            if (isSuperMoveTutorail)
            {
                SuperMoveButton.SetActive(true);

            }
            else
            {
                firingJoystick.SetActive(true);
            }
        }
        else
        {
            // This repeats the level-and-flag test from Start, so the prompted sequence runs only
            // while that tutorial is unfinished.
            if ((Constants.Selected_Level == Constants.superMoveTutorial && PreferenceManager.getSuperMovetutorial() != 1) || (Constants.Selected_Level == Constants.MagicMoveTutoral && PreferenceManager.getMagicMovetutorial() != 1))
            {
                SuperMoveButton.SetActive(false);
                
                firingJoystick.SetActive(false);
                // total_enemies counts only entries still present. For example, 4 slots with 1
                // destroyed means the wait below ends at 3 arrivals.
                int total_enemies = enemies.Length;

                for (int i = 0; i < enemies.Length; i++)
                {
                    if (enemies[i])
                    {
                            if (enemies[i] != null) {
                            EnemyPetrol ep = enemies[i].GetComponent<EnemyPetrol>(); 
                            if (ep){
								ep.movementSpeed = 0.6f;
                            }
                            }
                        AIController enemyAI = enemies[i].GetComponent<AIController>();
						if (enemyAI) {
							enemyAI.enabled = false;
						}
                        HealthController enemyHealth = enemies[i].GetComponent<HealthController>();
                        if (enemyHealth && enemyHealth.superfollow)
                        {
                            // The tutorial collider goes off as soon as any enemy starts
                            // following.
                            tutorialCollider.SetActive(false);
                            enemyHealth.superfollow.enabled = true;
                            enemyHealth.superfollow.startFollow = true;
                        }
                    }
                    else
                    {
                        total_enemies -= 1;
                    }
                }
				// The wait ends when all enemies have arrived or after 40 checks 0.1 seconds
				// apart, about 4 seconds, whichever comes first.
				while (Constants.superMoveEnemyCount < total_enemies && count < 40)
				{
					count++;
                   yield return new WaitForSeconds(0.1f);
                }

                TutorialMsg.text = " ";
                // Needs a scene object named Tutorial that carries tutorialScripts; its
                // blackScreen is shown behind the prompt.
                GameObject.Find("Tutorial").GetComponent<tutorialScripts>().blackScreen.SetActive(true);

                TutorialMsg.gameObject.SetActive(true);
                if (isSuperMoveTutorail)
                {
                    TutorialMsg.text = "按超级移动按钮。";
                    SuperMoveButton.SetActive(true);
                    gunPickUpColliders.SetActive(false);
                    forcedTutorialColliders.SetActive(true);

                }
                else
                {
                    TutorialMsg.text = "旋转射击操纵杆。";
                    firingJoystick.SetActive(true);
                    HandAnim.SetActive(true);
                }

                if (!isSuperMoveTutorail)
                {
                    // The hand graphic circles rotateAround by 0.5 degrees per frame until the
                    // session kill count reaches enemies.Length.
                    while (Constants.enemieskilledinSession < enemies.Length)
                    {
                        HandAnim.transform.RotateAround(rotateAround.transform.position, Vector3.forward, 0.5f);
                        yield return new WaitForEndOfFrame();
                    }
                    HandAnim.SetActive(false);
                }
                else
                {
                    SuperMovePointer.SetActive(true);
                    // The pointer stays visible, checked once per frame, until
                    // Constants.isSuperPressedBtn becomes true.
                    while (!Constants.isSuperPressedBtn)
                    {
                        yield return new WaitForEndOfFrame();
                    }
                    SuperMovePointer.SetActive(false);
                }
                TutorialMsg.gameObject.SetActive(false);
                // Releases the joystick lock on the player-tagged object's Controller3DExample.
                GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).GetComponent<Controller3DExample>().JamJoystick = false;



                // Stores the flag that Start and the check above test, so this sequence does not
                // run again on that level; the super variant writes the magic move flag.
                if (isSuperMoveTutorail)
                {
                    PreferenceManager.setMagicMovetutorial();
                    SuperMoveCollider.SetActive(false);
                }
                else
                {
                    PreferenceManager.setSuperMoveTutorial();
                    forcedTutorialColliders.SetActive(false);
                }

                // AI is turned back on for every object currently tagged enemy, not only those in
                // the array, and each of them must carry an AIController.
                GameObject[] enemiesAfterTutorial = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
                for (int i = 0; i < enemiesAfterTutorial.Length; i++)
                {
                    enemiesAfterTutorial[i].GetComponent<AIController>().enabled = true;
                    if (isSuperMoveTutorail)
                    {
                        enemiesAfterTutorial[i].GetComponent<AIController>().is_tutorial = false;
                    }
                }
                foreach (GameObject obj in enemies)
                {
                    if (obj)
                    {
                        HealthController enemyHealth = obj.GetComponent<HealthController>();
                        // Enemies not marked as super move enemies get all their box colliders
                        // back and their line-of-sight object shown.
                        if (enemyHealth && !enemyHealth.is_superMoveEnemy)
                        {
                            foreach (BoxCollider col in obj.GetComponents<BoxCollider>())
                            {
                                col.enabled = true;
                            }
                            AIController ai = obj.GetComponent<AIController>();
                            if (ai && ai.lineofsight)
                            {
                                ai.lineofsight.SetActive(true);
                            }
                        }
                    }
                }
            }
        }

    }
}

/*
 * Drives the escape player's reactions to the level: trigger entry and exit on tagged objects pick
 * up items, apply hazard damage, advance tutorial counters, open the locked door and start the win
 * sequence. OnTriggerEnter runs every tag test in turn, so a single collider can match several
 * branches. Coroutines started from it handle timed follow-ups: camera swings, field-of-view zoom,
 * teleport and jail transfers, alarm cooldown and fire removal. State is shared through the static
 * Constants flags, the sibling Controller3DExample, HealthController and Animator, and a few
 * boolean fields that let a running loop be stopped from elsewhere.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class StickManEscape : MonoBehaviour
{
    public GameObject playerFire;
    public GameObject stolenGoods;
    public GameObject firingJoystick;
    public GameObject playerLuggage;
    public GameObject keyButton;
    public AudioSource unconsiousSFX;
    public GameObject camTarget;
    public GameObject cam;
    public GameObject camReset;
    public GameObject showPlayer;
    public NewGuidingArrow guidingArrow;
    public GameObject ArrowObject;
    /// <summary>
    /// When set, an escape checkpoint only counts once the session kill count has reached the
    /// level's enemy total.
    /// </summary>
    public bool KillAllthenEscape;
    /// <summary>
    /// Floating "+5" health label; it is tweened upward when shown and put back by HideCashText.
    /// </summary>
    public TextMesh HealthPowerUp;
    public GameObject SecondCamera;
    public GameObject Level2playerJailPos;
    public GameObject Level2JailCameraPos;
    public GameObject Strangling_button;
    public GameObject BribeButton;
    public GameObject BribedEnemy;
    public SkinnedMeshRenderer PLayerMesh;

    public Material policemanmat;

    /// <summary>
    /// Cleared by walkCentrePoint when the win sequence starts.
    /// </summary>
    public bool firsttime = true;

    public AudioSource alarm_sound;
    public AudioSource alarm_sound2;
    public AudioClip CollectSound;
    public AudioClip alarmSound;
    public AudioClip alarmSound2;
    public AudioClip ComputerOffSound;
    public TextMesh EquipedText;
    public GameObject HolyEffect;
    public AnimateTweenUsingPositionArray EquipPanel;
    public TextMesh text;
    public HintsSerialActivation CurrentHint;
    private bool CameraTutorial;
    public HudScript NewHud;
    public GameObject AttackButton;
    public GameObject Bat;
    public GameObject knife;
    public GameObject BatButton;
    public GameObject KeyButton;
    public GameObject lightoffEffect;
    public Transform finalcheckpointposition;
    public GameObject FadeIn;
    public GameObject EscapeCheckPoint;
    public TextMesh finalroom;
    public GameObject CylinderIcon;
    public GameObject TimeBombIcon;
    public AnimateTweenUsingPositionArray SearchLightDetailPanel;
    public AnimateTweenUsingPositionArray PasswordPanel;
    public bool level_complete_all_enemies_killed;


    public Controller3DExample player_controller;
    public AudioSource hohoSound;
    public GameObject cinematics;
    public Animator playerAnimator;
    public AudioClip tarzenSound;
    /// <summary>
    /// Reset to false in Start and set true by a Key pickup; the LockedDoor branch of
    /// OnTriggerEnter only fires while it is true.
    /// </summary>
    public bool isDoorOpen;
    public GameObject keyAlertText;
    public GameObject robberyButton;
    public GameObject forceStaffPickup;
    /// <summary>
    /// Set while an axe tutorial hint has just counted and cleared one second later by ReleaseLock,
    /// so overlapping hint triggers advance the counter only once.
    /// </summary>
    private bool hintLock;
    /// <summary>
    /// Loop flag shared by WinCamera and WinCamera_lerp: whichever clears it first also ends the
    /// other loop at its next check.
    /// </summary>
    public bool isWinCam;
    public GameObject digitalLockerInfo;
    /// <summary>
    /// True during the seven-second window in playSoundForAlarm, so repeated triggers do not
    /// restart the alarm coroutine.
    /// </summary>
    private bool isAlarmSoundPlaying;
    /// <summary>
    /// Clears the door and tutorial statics each time the level loads, because static Constants
    /// values would otherwise carry over from the previous level.
    /// </summary>
    IEnumerator Start()
    {
        isDoorOpen = false;
        Constants.startWalking = false;
        Constants.Cinematics = false;
        Constants.tutorialIncremental = 0;

        if (level_complete_all_enemies_killed)
        {
        }
        yield return new WaitForSeconds(0.1f);
    }

    void ReleaseLock()
    {
        hintLock = false;
    }


    /// <summary>
    /// Ends at once after stopping the player animation when kills have reached the total;
    /// otherwise it just waits one second.
    /// </summary>
    IEnumerator level_complete_on_enemies_killed()
    {
        if (Constants.enemieskilledinSession >= Constants.totalEnemies)
        {
            GetComponent<Controller3DExample>().StopPlayerAnim();
            yield break;
        }

        yield return new WaitForSeconds(1.0f);
    }


    /// <summary>
    /// Plays a clip through the AudioSource on this GameObject; a null clip is skipped. PlayOneShot
    /// lets overlapping clips sound together.
    /// </summary>
    void playSound(AudioClip sound)
    {
        if (sound!= null)
        {
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
        }
    }

    #region Underconstruction
    void Update()
    {
    }

    #endregion

    /// <summary>
    /// Keeps the camera rotation loops running; lerpCoroutine, RotateCamToBack and OnTriggerExit
    /// all write it, so clearing it stops whichever loop is active.
    /// </summary>
    [SerializeField] bool lerpCoBool = true;

    /// <summary>
    /// lerpCoroutine only does anything while this is true; RotateCamToBack sets it back to true.
    /// </summary>
    [SerializeField] bool lockBool = true;


    /// <summary>
    /// Each tag test is separate, so leaving one collider can only match the branch for its own
    /// tag.
    /// </summary>
    void OnTriggerExit(Collider collision)
    {
        if (collision.gameObject.tag.Equals("Tile"))
        {
            Constants.StandingOnTiles = false;
            // Detaches the player from the tile it was parented to, so the player stops moving
            // with it.
            transform.parent = null;
        }

        if (collision.gameObject.tag.Equals("LockedDoor") && Constants.Selected_Level == 4)
        {
            // Stops a running lerpCoroutine early and removes the door from the controller, so
            // walking away cancels the pending unlock.
            lerpCoBool = false;
            player_controller.DoorToUnlock = null;
        }

        if (collision.gameObject.tag.Equals("robCash"))
        {
            robberyButton.SetActive(false);
        }
    }

    /// <summary>
    /// Swings the CameraPivot yaw toward -90 degrees when the player reaches the locked door.
    /// </summary>
    IEnumerator lerpCoroutine()
    {
        if (lockBool)
        {
            var cameraPivot = GameObject.FindGameObjectWithTag("CameraPivot");

            while (lerpCoBool)
            {
                Vector3 newRot = cameraPivot.transform.eulerAngles;
                // LerpAngle with t = Time.deltaTime covers that fraction of the remaining gap each
                // frame: from 0 toward 180 at deltaTime 0.02 the yaw moves 3.6 degrees, so
                // progress slows as it closes in.
                newRot = new Vector3(newRot.x, Mathf.LerpAngle(newRot.y, -90, Time.deltaTime), newRot.z);
                cameraPivot.transform.eulerAngles = newRot;
                var euler = cameraPivot.transform.eulerAngles;

                // The loop ends when the read-back yaw lies between 89 and 91 degrees, or when
                // lerpCoBool is cleared from outside.
                if (euler.y >= 89)
                {
                    if (cameraPivot.transform.eulerAngles.y <= 91)
                    {
                        lerpCoBool = false;
                    }
                }
                yield return new WaitForEndOfFrame();
            }
            // Sets the flag back so the next call can loop again.
            lerpCoBool = true;
        }
    }

    /// <summary>
    /// Zooms the main camera in for the win shot by easing its field of view toward 27.
    /// </summary>
    public IEnumerator WinCamera_lerp()
    {
        var actualCamera = GameObject.FindGameObjectWithTag("MainCamera");
        var cam = actualCamera.GetComponent<Camera>();

        yield return new WaitForEndOfFrame();

        while (isWinCam)
        {
            // Eases toward 27: from 60 at deltaTime 0.02 the next value is 60 + (27 − 60) × 0.02 =
            // 59.34.
            cam.fieldOfView = Mathf.Lerp(cam.fieldOfView, 27f, Time.deltaTime);

            // Each step only covers part of the remaining gap, so the value never quite reaches
            // 27; stopping below 28 gives the loop an end.
            if (cam.fieldOfView < 28)
                isWinCam = false;
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Turns the CameraPivot yaw toward 180 degrees to face the player for the win pose. It stops
    /// once the yaw reads between 179 and 181.
    /// </summary>
    public IEnumerator WinCamera()
    {
        var cameraPivot = GameObject.FindGameObjectWithTag("CameraPivot");

        yield return new WaitForEndOfFrame();

        while (isWinCam)
        {
            Vector3 newRot = cameraPivot.transform.eulerAngles;
            newRot = new Vector3(newRot.x, Mathf.LerpAngle(newRot.y, 180, Time.deltaTime), newRot.z);
            cameraPivot.transform.eulerAngles = newRot;

            var euler = cameraPivot.transform.eulerAngles;

            if (euler.y >= 179)
            {
                if (cameraPivot.transform.eulerAngles.y <= 181)
                {
                    isWinCam = false;
                }
            }
            yield return new WaitForEndOfFrame();
        }

        // Set true again after the loop, so isWinCam is left true when this coroutine finishes.
        isWinCam = true;


    }

    

    public void missionCompleteSound()
    {
        int value = Random.Range(1, 3);
        hohoSound.clip = tarzenSound;
        hohoSound.Play();
    }

    /// <summary>
    /// Win sequence: locks player control, plays a short walk, then the win animation and the
    /// level-complete HUD.
    /// </summary>
    IEnumerator walkCentrePoint()
    {
        // Checked in OnTriggerEnter before starting this coroutine, so a second checkpoint hit
        // cannot start the sequence twice.
        Constants.startWalking = true;
        GetComponent<Controller3DExample>().enabled = false;
        GetComponent<Controller3DExample>().firingJoystick.SetActive(false);
        GetComponent<Controller3DExample>().gun.SetActive(false);
        GetComponent<Controller3DExample>().fireGun.SetActive(false);
        GetComponent<Animator>().SetBool("fire", false);
        // Translate is the animator's movement float; 3 gives a half-second walk before it drops
        // to 0.
        GetComponent<Animator>().SetFloat("Translate", 3);

        yield return new WaitForSeconds(0.5f);


        var arrow = GameObject.FindGameObjectWithTag("arrow");

        if (arrow)
        {
            arrow.SetActive(false);
        }

        var standPoint = GameObject.FindGameObjectWithTag(Constants.EscapeCentralPoint);
        var weapon = GameObject.FindGameObjectWithTag("playerGun");

        if (weapon)
        {
            GetComponent<Animator>().SetBool("fire", false);
            weapon.SetActive(false);
        }


        GetComponent<Animator>().SetFloat("Translate", 0);
        // Delayed by a tenth of a second so the win sound starts just after the win animation is
        // triggered.
        Invoke("missionCompleteSound", 0.1f);
        GetComponent<Controller3DExample>().WinAnim();

        isWinCam = true;
        firsttime = false;

        NewHud.lvlComplete();

        yield return new WaitForSeconds(2);
    }

    void DelayOffDigitalLocker()
    {
        digitalLockerInfo.SetActive(false);
    }

    void DelayPickUp ()
    {
        GetComponent<Animator>().SetBool("pickgun", false);
    }

    public void ShowPlayerLuggage()
    {
        this.gameObject.GetComponent<Animator>().SetTrigger("luggageOnHead");
    }

    /// <summary>
    /// Raises the guiding arrow to a local height of 12 and hides the firing joystick once the dome
    /// box has been picked up.
    /// </summary>
    void ArrowUp()
    {
        Vector3 p = ArrowObject.transform.localPosition;
        ArrowObject.transform.localPosition = new Vector3(p.x, 12.0f, p.z);
        firingJoystick.SetActive(false);
    }

    /// <summary>
    /// Every tag check below is a separate if, so each branch whose tag matches runs in order; only
    /// the escape checkpoint pair is chained.
    /// </summary>
    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag.Equals("domeBox"))
        {
            firingJoystick.SetActive(false);
            // The effect is spawned 2 units above the box; the other pickups use 0.5.
            GameObject holy = Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 2f, collision.transform.position.z), Quaternion.identity) as GameObject;
            Destroy(collision.gameObject);
            playerLuggage.SetActive(true);
            this.gameObject.GetComponent<Animator>().SetTrigger("pickUp");
            ArrowUp();
        }

        if (collision.gameObject.tag.Equals("magicStaff"))
        {
            forceStaffPickup.SetActive(false);
            collision.gameObject.GetComponent<Collider>().enabled = false;
            GetComponent<Animator>().SetBool("pickgun", true);
            // Clears the pickgun animator bool after 0.4 seconds so the pickup animation plays
            // only once.
            Invoke("DelayPickUp", 0.4f);
            Destroy(collision.gameObject);
            GameObject holy = Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity) as GameObject;
        }
        // Collects checkpoint hits from both modes so the win walk is started in one place further
        // down.
        bool reachedCheckpoint = false;
        if (KillAllthenEscape)
        {
            if (collision.gameObject.tag.Equals(Constants.TANK3D_TAG_ESCAPE_CHECKPOINT))
            {
                if (Constants.enemieskilledinSession >= Constants.totalEnemies)
                    reachedCheckpoint = true;
            }
        }
        else if (collision.gameObject.tag.Equals(Constants.TANK3D_TAG_ESCAPE_CHECKPOINT))
        {
            // Tutorial counters only advance on their own level while the stored preference is not
            // 1.
            if (Constants.Selected_Level == Constants.fightTutorialLevel && PreferenceManager.getFighttutorial() != 1) Constants.tutorialIncremental++;
            if (Constants.Selected_Level == 3 && PreferenceManager.GetFireExtinguisherTutorial() != 1) Constants.fireExtinguisherTutorial++;

            firingJoystick.SetActive(false);
            reachedCheckpoint = true;
        }

        // Only runs on level 4 after a key has set isDoorOpen.
        if (collision.gameObject.tag.Equals("LockedDoor") && Constants.Selected_Level == 4 && isDoorOpen)
        {
            if (Constants.Selected_Level == Constants.KeyTutorialLevel && !Constants.keyTutorialLock)
            {
                Constants.keyTutorialLock = true;
                Constants.tutorialIncremental++;
                transform.LookAt(collision.gameObject.transform.position);
            }
            transform.LookAt(collision.gameObject.transform.position);
            StartCoroutine(lerpCoroutine());
            // Removing the tag stops this branch from running again if the player re-enters the
            // door's trigger.
            collision.gameObject.tag = "Untagged";
            transform.LookAt(collision.gameObject.transform);
            // Freezes movement while the camera swings and the key button waits for the unlock.
            GetComponent<Controller3DExample>().JamJoystick = true;
            keyButton.SetActive(true);
            // Handed to the controller so the key button knows which door to open; OnTriggerExit
            // clears it again.
            player_controller.DoorToUnlock = collision.gameObject;
        }

        if (reachedCheckpoint && !Constants.startWalking)
        {
            StartCoroutine(walkCentrePoint());
        }

        if (collision.gameObject.tag.Equals("Hint"))
        {
            //Control car
            if (Constants.Selected_Level == Constants.CarComingLevel)
            {
                // CanCarCome takes priority: the car only starts leaving when it is not set to
                // come and is set to go.
                if (Constants.CanCarCome || Constants.CanCarGo)
                {
                    GameObject carMovement = GameObject.FindGameObjectWithTag("CarMovement");
                    if (carMovement != null)
                    {
                        if (Constants.CanCarCome)
                        {
                            carMovement.GetComponent<CarMovement>().StartCarComing();
                        }
                        else if (!Constants.CanCarCome && Constants.CanCarGo)
                        {
                            carMovement.GetComponent<CarMovement>().CarGoingStart();
                        }
                    }
                }
            }

            if (Constants.Selected_Level == Constants.AxeTutorial && !hintLock)
            {
                hintLock = true;
                Constants.AxeTutorialInc++;
                Invoke("ReleaseLock", 1.0f);

            }

            // Levels 0 and 1 both advance tutorialIncremental on every hint; level 0 also advances
            // tutorial_state further down.
            if (Constants.Selected_Level <= 1)
                Constants.tutorialIncremental++;

            if (Constants.Selected_Level == Constants.pipeTutorialLevel ||
                Constants.Selected_Level == Constants.ladderTutorialLevel)
                Constants.ladderPipeIncremental++;

            if (Constants.Selected_Level == Constants.superMoveTutorial)
            {
                Constants.tutorialIncremental++;

                // Only the first hint of the level, when the counter first reaches 1, sets up the
                // super move tutorial.
                if (Constants.tutorialIncremental == 1)
                {
                    bool isReal = false;
                    // A preference other than 1 means the tutorial has not been finished yet, so
                    // this is the real run: the player is frozen and the super move colliders are
                    // turned off.
                    if (PreferenceManager.getSuperMovetutorial() != 1)
                    {
                        isReal = true;

                        GetComponent<Controller3DExample>().JamJoystick = true;
                        gameObject.GetComponent<Animator>().SetFloat("Translate", 0);
                    }

                    GameObject.FindGameObjectWithTag("superMoveObj").GetComponent<supermoveintroduction>().pingTutorial = true;
                    GameObject.FindGameObjectWithTag("superMoveObj").GetComponent<supermoveintroduction>().isTutorial = isReal;

                    if (isReal)
                    {
                        GameObject.FindGameObjectWithTag("supermoveColliders").SetActive(false);
                        isReal = false;
                    }
                }
            }

            if (Constants.Selected_Level == Constants.MagicMoveTutoral)
            {
                Constants.tutorialIncremental++;

                if (Constants.tutorialIncremental == 1)
                {
                    bool isReal = false;
                    if (PreferenceManager.getMagicMovetutorial() != 1)
                    {
                        isReal = true;

                        GetComponent<Controller3DExample>().JamJoystick = true;
                        gameObject.GetComponent<Animator>().SetFloat("Translate", 0);
                    }

                    GameObject.FindGameObjectWithTag("superMoveObj").GetComponent<supermoveintroduction>().pingTutorial = true;
                    GameObject.FindGameObjectWithTag("superMoveObj").GetComponent<supermoveintroduction>().isTutorial = isReal;
                }
            }


            if (Constants.Selected_Level == 0)
                Constants.tutorial_state++;
            // Heals only at 95 or below, so a +5 pickup takes health to at most 100: 95 becomes
            // 100, while 96 gets nothing.
            if (this.gameObject.GetComponent<HealthController>().health <= 95)
            {

                NewHud.onHealthPicked(5);
                // The activeSelf check stops a second pickup from restarting the tween while the
                // label is still moving.
                if (!HealthPowerUp.gameObject.activeSelf)
                {
                    HealthPowerUp.text = "Health    +5";
                    HealthPowerUp.gameObject.SetActive(true);
                    LeanTween.moveLocalY(HealthPowerUp.gameObject, 6000.0f, 1.0f).setOnComplete(HideCashText);
                }
            }


            // Logged before the counter is raised on the next lines, so on level 3 with
            // currentHintnumber 1 the event reads "Mission3:CheckPoint2".
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":CheckPoint" + (CurrentHint.currentHintnumber+1));
            Constants.ColorChangedVariable = true;
            playSound(CollectSound);
            var hintText = Constants.ResolveTextSize(collision.gameObject.GetComponent<HintDesc>().desc, 25);
            collision.gameObject.GetComponent<HintDesc>().IsAcTive = false;
            // The hint is switched off here but still read below; GetComponent works on inactive
            // objects.
            collision.gameObject.SetActive(false);
            if(collision.gameObject.GetComponent<HintDesc>().ShoutIconHint == true)
            {
                // Lifts every constraint on the main door's Rigidbody so physics can push it open.
                GameObject.FindGameObjectWithTag("maindoor1").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            }
            CurrentHint.currentHintnumber++;
            if (collision.gameObject.GetComponent<HintDesc>().EnemyKillTutorial1 == true)
            {
                Invoke("EnemyKillTutorial1", 0.01f);
            }
            if (collision.gameObject.GetComponent<HintDesc>().JumpHint == true)
            {
                Invoke("JumpTutorial", 0.01f);
            }
        }

        if (collision.gameObject.tag.Equals("gift"))
        {
            playSound(CollectSound);
            GameObject holy = Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity) as GameObject;
            collision.gameObject.SetActive(false);
 
        
    }

        if (collision.gameObject.tag.Equals("Key"))
        {
            // keyTutorialLock is set when the player reaches the door on the key tutorial level,
            // so picking up the key there also advances the tutorial.
            if (Constants.keyTutorialLock == true)
            {
                Constants.isKeyEquipped = true;
                Constants.keyTutorialLock = false;
                Constants.tutorialIncremental++;
            }

            playSound(CollectSound);
            GameObject holy = Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity) as GameObject;
            collision.gameObject.SetActive(false);
            keyAlertText.SetActive(false);
            KeyButton.SetActive(true);
            Constants.KeyEquipped = true;
            // Allows the LockedDoor branch above to run when the player next enters the door
            // trigger.
            isDoorOpen = true;

        }

        if (collision.gameObject.tag.Equals(Constants.TANK3D_TAG_Bat_Prop))
        {
            playSound(CollectSound);

            GameObject holy = Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity) as GameObject;
            collision.gameObject.SetActive(false);

            // Weapon index 1 selects the bat; the knife and attack button are swapped for the bat
            // button.
            gameObject.GetComponent<Controller3DExample>().UpdateWeapon(1);
            knife.SetActive(false);
            BatButton.SetActive(true);
            AttackButton.SetActive(false);
        }

        if (collision.gameObject.tag.Equals("TelePortThing"))
        {
            playSound(CollectSound);
            GameObject holy = Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity) as GameObject;
            collision.gameObject.SetActive(false);
            StartCoroutine(TeleportFunction());
        }

        if (collision.gameObject.tag.Equals("GameComplete"))
        {
            playSound(CollectSound);
            GameObject holy = Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity) as GameObject;
            collision.gameObject.SetActive(false);
            // Records progress as escape level 15 before showing the level-complete HUD.
            PreferenceManager.setEscapeLevel(15);
            NewHud.lvlComplete();
        }
        if (collision.gameObject.tag.Equals("Lever"))
        {
            playSound(CollectSound);
            GameObject holy = Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity) as GameObject;
            // Turning off the collider stops the lever from triggering a second time while it
            // rotates to 20 degrees over one second.
            collision.gameObject.GetComponent<Collider>().enabled = false;
            LeanTween.rotateX(collision.gameObject, 20.0f, 1.0f);
            StartCoroutine(Remove_Dragon_Fire());
        }
        if (collision.gameObject.tag.Equals("Gun"))
        {
            playSound(CollectSound);
            GameObject holy = Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity) as GameObject;
            collision.gameObject.SetActive(false);
            // Picking up the gun reveals the escape checkpoint.
            EscapeCheckPoint.SetActive(true);
        }

        // Being caught by a camera light raises the alarm and makes every tagged enemy chase, with
        // run threshold 50 and weapon damage 5.
        if (collision.gameObject.tag.Equals("CCTVLight"))
        {
           if (!isAlarmSoundPlaying)
            {
              alarm_sound2.Play();
              StartCoroutine(playSoundForAlarm());
            }

            GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);

            if (enemies != null && enemies.Length > 0)
            {
                for (int i = 0; i < enemies.Length; ++i)
                {
                    enemies[i].GetComponent<AIController>().runThreshold = 50;
                    enemies[i].GetComponent<AIController>().isNeedToChase = true;
                    enemies[i].GetComponent<AttackAnimationEventReciever>().weapon.hitDamage = 5f;
                }
            }
        }

        if (collision.gameObject.tag.Equals("LaserFence"))
        {
            if(Constants.Selected_Level == Constants.MustDieLevel && Constants.playerDieFromLaserFirstTimeTutorial == 0)
            {
                Constants.playerDieFromLaserFirstTimeTutorial = 1;
            }
            // Without a card the fence deals 110 damage; with one, the fence's blinking, renderer
            // and light are switched off instead.
            if (!Constants.CardEquiped)
            {
                GetComponent<HealthController>().getHitWithDamage(110, 0,true);
                if (alarmSound2!= null)
                {
                    this.gameObject.GetComponent<AudioSource>().PlayOneShot(alarmSound2);
                }
                if (!isAlarmSoundPlaying)
                {
                    StartCoroutine(playSoundForAlarm());
                }
            }
            else
            {
                collision.gameObject.GetComponent<DoneLaserBlinking>().enabled = false;
                collision.gameObject.GetComponent<MeshRenderer>().enabled = false;
                collision.gameObject.GetComponent<Light>().enabled = false;
            }
          
        }
        // A spider web sets the player on fire and deals 110 damage every time, with no card
        // check.
        if (collision.gameObject.tag.Equals("SpiderWeb"))
        {
            playerFire.SetActive(true);
            if (Constants.Selected_Level == Constants.MustDieLevel && Constants.playerDieFromLaserFirstTimeTutorial == 0)
            {
                Constants.playerDieFromLaserFirstTimeTutorial = 1;
            }
            GetComponent<HealthController>().getHitWithDamage(110, 0, true);
            if (alarmSound2 != null)
            {
                this.gameObject.GetComponent<AudioSource>().PlayOneShot(alarmSound2);
            }
            if (!isAlarmSoundPlaying)
            {
                StartCoroutine(playSoundForAlarm());
            }
        }

        if (collision.gameObject.tag.Equals("InfraRedLight"))
        {
        }
        if (collision.gameObject.tag.Equals("ElectricFence"))
        {
            GetComponent<HealthController>().getHitWithDamage(110, 0, true);
        }
    }

    /// <summary>
    /// Repeats two seconds of sound followed by two seconds of silence until the coroutine is
    /// stopped.
    /// </summary>
    IEnumerator HelpMeSFXDelay (AudioSource audio)
    {
        while (true)
        {
            audio.Play();

            yield return new WaitForSeconds(2f);

            audio.Stop();

            yield return new WaitForSeconds(2f);
        }
    }

    /// <summary>
    /// Freezes the joystick, then a second later shows the search light panel and pauses the game
    /// one further second after that.
    /// </summary>
    IEnumerator SearchLightFunctionality()
    {
        FindObjectOfType<CNJoystick>().Disable();

        yield return new WaitForSeconds(1f);

        SearchLightDetailPanel.MoveToPostion(0);


        StartCoroutine(PauseGame());       
    }

    /// <summary>
    /// Plays the drink animation, fades out and moves the player to the final checkpoint.
    /// </summary>
    IEnumerator TeleportFunction()
    {
        GetComponent<Animator>().SetTrigger("Drink");
        yield return new WaitForSeconds(2);
        FadeIn.SetActive(true);
        // The NavMeshAgent is turned off so it does not keep driving the transform while the
        // position is set directly; it is turned back on three seconds later.
        GetComponent<NavMeshAgent>().enabled = false;
        this.gameObject.transform.position = finalcheckpointposition.position;
        yield return new WaitForSeconds(3);
        GetComponent<NavMeshAgent>().enabled = true;
    }


    /// <summary>
    /// The cooldown flag is only set when an alarm source exists; without one, each trigger can
    /// start this coroutine again.
    /// </summary>
    IEnumerator playSoundForAlarm()
    {
        if (alarm_sound != null)
        {
            alarm_sound.Play();
            isAlarmSoundPlaying = true;
        }
        yield return new WaitForSeconds(7.0F);

        isAlarmSoundPlaying = false;
    }

    void DelayDoorOpen ()
    {
        GetComponent<Controller3DExample>().JamJoystick = true;
        GetComponent<Controller3DExample>().OnDoorUnlocked();
    }

    /// <summary>
    /// Opens the door from the key button, then shows level complete three seconds later through
    /// DelayWin.
    /// </summary>
    public void DoorOpenEvent()
    {
        keyButton.SetActive(false);
        GetComponent<Controller3DExample>().JamJoystick = true;
        GetComponent<Controller3DExample>().OnDoorUnlocked();
        Invoke("DelayWin", 3.0f);
    }

    void DelayWin ()
    {
        FindObjectOfType<HudScript>().lvlComplete();
    }


    /// <summary>
    /// Waits one second so the panel shown just before is visible, then pauses the game.
    /// </summary>
    IEnumerator PauseGame()
    {
        yield return new WaitForSeconds(1);
        Methods.pauseGame();
    }


    /// <summary>
    /// Enables the camera tutorial script at most once: the flag is cleared whether or not it was
    /// set.
    /// </summary>
    void cam_tutorial()
    {
        if (CameraTutorial)
        {
            GameObject.FindGameObjectWithTag("CameraTutorial").GetComponent<tutorialScripts>().enabled = true;
        }
        CameraTutorial = false;
    }


    void EnemyKillTutorial1()
    {
        GameObject.FindGameObjectWithTag("CameraTutorial").GetComponent<tutorialScripts>().EnemyKillTutorial1();
    }

    void JumpTutorial()
    {
    }


    /// <summary>
    /// Hides the equip panel, resumes play and enables the camera tutorial once, the same way as
    /// cam_tutorial.
    /// </summary>
    void ResumeGame()
    {
        EquipPanel.MoveToPostion(1, false, 0);
        Methods.resumeGame();

        if (CameraTutorial)
        {
            GameObject.FindGameObjectWithTag("CameraTutorial").GetComponent<tutorialScripts>().enabled = true;
        }
        CameraTutorial = false;
    }


    /// <summary>
    /// Sets every tagged enemy's runThreshold to the given value; the parameter is named damage but
    /// is only used as that threshold.
    /// </summary>
    void updateEnemiesThreshould(int damage)
    {
        GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);

        if (enemies != null && enemies.Length > 0)
        {
            for (int i = 0; i < enemies.Length; ++i)
            {
                enemies[i].GetComponent<AIController>().runThreshold = damage;
            }
        }
    }

    /// <summary>
    /// After the search light panel closes: resumes play, puts every enemy on alert, then twelve
    /// seconds later fades out and moves the player into the jail.
    /// </summary>
    IEnumerator OnDetailScreenContinue()
    {
        Strangling_button.SetActive(false);
        SearchLightDetailPanel.MoveToPostion(1);
        Methods.resumeGame();
        // Captured before the wait, so the enemies deactivated later are the ones that existed at
        // this point.
        var enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
        if (enemies != null && enemies.Length > 0)
        {
            for (int i = 0; i < enemies.Length; ++i)
            {
                enemies[i].GetComponent<AIController>().isNeedToChase = true;
                enemies[i].GetComponent<AIController>().isAlert = true;
            }
        }

        yield return new WaitForSeconds(12f);     

        FadeIn.SetActive(true);

        yield return new WaitForSeconds(2);
        GetComponent<NavMeshAgent>().enabled = false;
        // The parent is moved and the player's local position and rotation are zeroed, so the
        // player ends up exactly at the jail point.
        transform.parent.transform.position = Level2playerJailPos.transform.position;
        transform.localPosition = new Vector3 (0.0f,0.0f,0.0f);
        transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        FindObjectOfType<NewGuidingArrow>().transform.localPosition = new Vector3(0.18f, 1.9f, 0.0f);
        FindObjectOfType<Follow>().transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);

        FindObjectOfType<CameraFollowExample>().transform.localPosition = Level2JailCameraPos.transform.localPosition;
        BribeButton.SetActive(true);


        if (enemies != null && enemies.Length > 0)
        {
            for (int i = 0; i < enemies.Length; ++i)
            {
               enemies[i].SetActive(false);
            }
        }

        // Every enemy in the captured array is hidden before the bribable enemy is switched on, so
        // only the bribe encounter remains.
        BribedEnemy.SetActive(true);
        yield return new WaitForSeconds(1);
        GetComponent<NavMeshAgent>().enabled = true;
    }

    void hideKey()
    {
    }


    /// <summary>
    /// Shows the second camera for two seconds, removes every DragonFire object, then shows it for
    /// two seconds more before switching it off.
    /// </summary>
    IEnumerator Remove_Dragon_Fire()
    {
        SecondCamera.SetActive(true);
        yield return new WaitForSeconds(2);

        GameObject[] dragon_fire = GameObject.FindGameObjectsWithTag("DragonFire");
        foreach (GameObject item in dragon_fire)
        {
            item.SetActive(false);
        }

        yield return new WaitForSeconds(2);

        SecondCamera.SetActive(false);
    }

    void HideCashText()
    {

        // Puts the label back at its starting local position after the tween moved it up to 6000,
        // so the next pickup animates from the same place.
        HealthPowerUp.gameObject.transform.localPosition = new Vector3(-43.9f, 5616f, 9.82f);
        HealthPowerUp.gameObject.SetActive(false);

    }


    /// <summary>
    /// Stores the camera's current pose in camReset before the lion fly-over so CamReset can return
    /// to it.
    /// </summary>
    public void ShowLion()
    {
        tutorialScripts.isLionSeen = true;
        cam.GetComponent<Follow>().enabled = false;
        camReset.transform.position = cam.gameObject.transform.position;
        camReset.transform.rotation = cam.gameObject.transform.rotation;
        Delay();
    }


    void Delay()
    {
        cam.GetComponent<Follow>().enabled = false;
        ShowLionCameraMove();
    }


    public void ShowLionCameraMove()
    {
        // The six-second move is started, but CamReset is invoked two seconds later and starts a
        // three-second move back to the stored pose.
        iTween.MoveTo(cam.gameObject, iTween.Hash("position", camTarget.transform.position, "time", 6));
        Invoke("CamReset", 2);
    }


    public void CamReset()
    {
        iTween.MoveTo(cam.gameObject, iTween.Hash("position", camReset.transform.position, "time", 3));
        StartCoroutine(RotateCamToBack());
    }


    /// <summary>
    /// Turns the camera yaw toward 180, then after one second hands control back to Follow and
    /// turns off the guiding arrow.
    /// </summary>
    IEnumerator RotateCamToBack()
    {
        // Uses the same lerpCoBool as lerpCoroutine, so OnTriggerExit on a level 4 locked door can
        // also end this loop early.
        lerpCoBool = true;
        lockBool = true;

        while (lerpCoBool)
        {
            Vector3 newRot = cam.transform.eulerAngles;
            newRot = new Vector3(newRot.x, Mathf.LerpAngle(newRot.y, 180f, Time.deltaTime), newRot.z);
            cam.transform.eulerAngles = newRot;

            var euler = cam.transform.eulerAngles;

            // Ends when the yaw reads between 179 and 181; lerpCoBool is left false afterwards,
            // since nothing in this loop sets it back.
            if (euler.y >= 179)
            {
                if (cam.transform.eulerAngles.y <= 181)
                {
                    lerpCoBool = false;
                }
            }
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForSeconds(1.0f);

        guidingArrow.enabled = false;
        cam.GetComponent<Follow>().enabled = true;

    }

}

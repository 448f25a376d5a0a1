/*
 * Runs several step-by-step tutorials as chains of coroutines: each step shows hint objects and
 * prompt text, then polls a static counter or flag on Constants (or on this class) every frame
 * until other game code advances it, and then starts the next step. OnEnable picks at most one
 * chain by Constants.Selected_Level and a PreferenceManager flag, so a tutorial already recorded
 * as done is skipped. Other chains begin at public methods such as ClimbTreeTutorial, StartHunt,
 * pickGun, UseGunTutorial and RotateGun. Steps only move on once their counter reaches that step's
 * threshold, and most chains end by saving a completion flag through PreferenceManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class tutorialScripts : MonoBehaviour 
{
	public GameObject fightTutorial1;
	public GameObject fightTutorial2;
	public GameObject sneakPad;

    /// <summary>
    /// ClimbUp waits for this to become true before showing the lion prompt; being static, it can
    /// be set without a reference to this component.
    /// </summary>
    public static  bool isLionSeen;
	public GameObject level2LionCome;
	public GameObject climbCollider;

	public GameObject gunCollider;
	public GameObject ladderButtonHand;
	public GameObject climbButtonHand;

	public GameObject KeyArrows;
	public GameObject DoorArrows;

	public Camera cam;

	public GameObject SuperMoveButton;
	public GameObject SuperMoveHand;

	public GameObject HandFightButton;
	public GameObject HandFightHand;

	public GameObject KickFightButton;
	public GameObject KickFightHand;

	public GameObject EnemyPointer;

	public GameObject Player;

	public GameObject PropSciFiGun;

	public GameObject GuiObject;

	public GameObject FireExtinguisherHand;

	public GameObject AttackButton;

	public GameObject GolfCartHand;
	public GameObject GolfCartbtn;

	public GameObject JoystickTutorial;
	public GameObject JoystickTutorial_right;
	public GameObject JoystickTutorial_left;
	public GameObject CameraMovementTutorial;

	public GameObject AttackTutorial;

	public UnityEngine.UI.Text TutorialMsg;
	public GameObject Joystick;
	public GameObject Camera;
	public bool tutorialCompleted =false;

	public CameraFollowExample CameraMovement;

	private bool ispushtutorialCompleted =false;
	public GameObject playerArrow;
	public GameObject CameraForcedPath;
	public HudScript_old Hud;
	public GameObject Enemy1;
	public GameObject JumpTut;
	public GameObject JumpButton;
	public CameraFollowExample camFollow;
	public GameObject fireTutorialCollider;
	public GameObject useKeyHand;

	public GameObject blackScreen;
	/// <summary>
	/// Looked up by name only in the movement-tutorial branch of OnEnable; endTutorial calls it, so
	/// that chain must start through OnEnable.
	/// </summary>
	InteriorOnOff interiorOnOff;
	public GameObject truck;
	public GameObject truckEndPoint;
	public GameObject gunFireHand;
	public GameObject gunFireRotateHand;
	public GameObject rotateAround;
	public GameObject sneakModeHand;
	public NewGuidingArrow guidingArrow;
	public GameObject climbHand;
	public GameObject climbJumpHand;
	/// <summary>
	/// Tree-climb step counter read by ClimbUp (waits while 0), ClimbDown (while 1, then while 2)
	/// and JumpDownFromTree (while 3). The loops test equality, so any other value releases a wait,
	/// not only the next number.
	/// </summary>
	public static int climbStep;
	public GameObject climbDownHand;
	public GameObject climbDownButton;
	public GameObject spearButton;
	public GameObject spearButtonHand;
	/// <summary>
	/// StartHunt waits while this is 0; any other value finishes the hunt step.
	/// </summary>
	public static int huntSteps;

	/// <summary>
	/// Set true by p2hitEnemy1 after the punch step; nothing here resets it.
	/// </summary>
	public static bool guardRunTowardsPlayer;

	/// <summary>
	/// ClimbDown holds the player in the tree while this is true; ShowLionCOme sets it true and
	/// clears it 30 seconds later.
	/// </summary>
	public static bool isLion=true;

	/// <summary>
	/// Waits until Constants.is_inCart is true, then sets tutorialIncremental to 1; moveRight_cart
	/// later waits for 2, so other code must raise it once more.
	/// </summary>
	IEnumerator startguideForCart()
	{
		Hud.hudItems.SetActive(false);
		Hud.hudItems.SetActive(true);
		GolfCartHand.SetActive(true);
		while (Constants.is_inCart==false) 
		{
			yield return new WaitForEndOfFrame ();
		}
		Constants.tutorialIncremental = 1;
		GolfCartbtn.SetActive(false);
		GolfCartHand.SetActive(false);
		SuperMoveButton.SetActive (false);
		AttackButton.SetActive (false);
		yield return  new WaitForSeconds(0.1f);
		TutorialMsg.text = "跟随你头上的箭头向前移动。";
		// Counts 2, then 1: two blinks of 0.5 s hidden and 0.5 s shown, about 2 seconds, leaving
		// the arrow visible.
		for (int counter = 2; counter > 0; counter--) {
			playerArrow.SetActive(false);
			yield return new WaitForSeconds(0.5f);
			playerArrow.SetActive(true);
			yield return new WaitForSeconds(0.5f);
		}
		joyStickTutorialForCart ();
	}
	/// <summary>
	/// First step of the movement tutorial, started by OnEnable. Only SuperMoveButton is
	/// null-checked here, so the other three buttons and playerArrow must be assigned.
	/// </summary>
	IEnumerator Wait_Blinker()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:Step1");
		if(SuperMoveButton!=null)
		SuperMoveButton.SetActive (false);
		AttackButton.SetActive (false);
		KickFightButton.SetActive(false);
		HandFightButton.SetActive(false);
		yield return  new WaitForSeconds(0.1f);
		for (int counter = 2; counter > 0; counter--) {
			playerArrow.SetActive(false);
			yield return new WaitForSeconds(0.5f);
			playerArrow.SetActive(true);
			yield return new WaitForSeconds(0.5f);
		}
		JoyStickTutorial ();
	}
	/// <summary>
	/// StartCoroutine runs SecondRotation up to its first yield at once, so camFollow is disabled
	/// again and endTutorial has already deactivated CameraForcedPath before this method returns.
	/// </summary>
	void rotationMovement ()
	{
		camFollow.enabled = true;
		CameraForcedPath.SetActive (true);
		StartCoroutine (SecondRotation ());

	}
	/// <summary>
	/// Final movement step. The completion flag is saved before the wait for tutorialIncremental to
	/// reach 3, so the tutorial counts as done even if that point is never reached.
	/// </summary>
	IEnumerator endTutorial()
	{
		blackScreen.SetActive(false);
		CameraMovementTutorial.SetActive (false);
		CameraForcedPath.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		TutorialMsg.text = "向逃逸点移动。";
		interiorOnOff.InteriorOn();
		JoystickTutorial_right.SetActive (false);
		PreferenceManager.setMovementtutorial ();
		while (Constants.tutorialIncremental < 3) 
		{
			yield return new WaitForEndOfFrame ();
		}
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:Step4");
		TutorialMsg.gameObject.SetActive (false);

	}

	/// <summary>
	/// Branches are tested in order and only the first match runs. The level-4 branch only saves
	/// the cart flag without running any steps, and the firing branch only sets is_tutorialStarted,
	/// which pickGun later clears.
	/// </summary>
	void OnEnable ()
	{
		if (Constants.Selected_Level == Constants.MovementTutorial 
		    && PreferenceManager.getMovementtutorial() != 1) 
		{
			// Camera following stays off during the movement tutorial until rotationMovement turns
			// it on briefly.
			camFollow.enabled = false;
			StartCoroutine (Wait_Blinker ());
			// GameObject.Find returns null when no active object has this name, so the scene must
			// contain one or GetComponent throws.
			interiorOnOff = GameObject.Find ("InteriorOnOff").GetComponent<InteriorOnOff> ();
		} 
		else if (Constants.Selected_Level == Constants.fightTutorialLevel 
		      && PreferenceManager.getFighttutorial() != 1)
		{
			TutorialMsg.gameObject.SetActive (false);
			StartCoroutine (waitForEnemy1 ());

		}
		else if (Constants.Selected_Level == 3 && PreferenceManager.GetFireExtinguisherTutorial() != 1) 
		{
			StartCoroutine (FireExtinguisherTutorial ());
		} 
		else if (Constants.Selected_Level == 4 && PreferenceManager.getcarttutorial() != 1) 
		{
			PreferenceManager.setcarttutorial ();
		} 
		else if (Constants.Selected_Level == Constants.firingTutorial && PreferenceManager.GetGunFireTutorial() != 1) 
		{
			Constants.is_tutorialStarted = true;
		}
	}
	void Update()
	{
		
	}

	/// <summary>
	/// Polls Constants.showTruck each frame and reveals the truck and its end point once it is
	/// true.
	/// </summary>
	IEnumerator StartTutorial3Cinematic()
	{
		while (Constants.showTruck == false) 
		{
			yield return new WaitForEndOfFrame ();
		}
		truck.SetActive (true);
		truckEndPoint.SetActive (true);

	}



	/// <summary>
	/// For about one second of accumulated Time.deltaTime, keeps EnemyPointer 100 units left of
	/// LastEnemy in local x at its local y, keeping the pointer's own z. LastEnemy must be
	/// non-null.
	/// </summary>
	IEnumerator FirmhandOnEnemy()
	{
		EnemyPointer.SetActive (true);
		float elapsed = 0;
		while (elapsed < 1f) 
		{
			EnemyPointer.transform.localPosition=new Vector3(LastEnemy.transform.localPosition.x-100,LastEnemy.transform.localPosition.y,EnemyPointer.transform.localPosition.z);
			elapsed = elapsed + Time.deltaTime;
			yield return new WaitForEndOfFrame ();
		}
	}

	public void EnemyKillTutorial1()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:Step3");
		AttackTutorial.SetActive (true);
		// setLoopClamp restarts the 5-degree tilt from its start every second. setUseEstimatedTime
		// makes the tween run on real time, so it still moves when Time.timeScale is 0.
		LeanTween.rotateZ (AttackTutorial, 5, 1.0f).setLoopClamp ().setUseEstimatedTime(true);
		TutorialMsg.text = "点击攻击按钮杀死守卫。";
		JoystickTutorial.SetActive (false);
		AttackButton.SetActive (true);

	}
    
	/// <summary>
	/// Cart variant of the joystick hint: it bobs toward local y -100 instead of +100, and hands
	/// over to moveRight_cart.
	/// </summary>
	void joyStickTutorialForCart ()
	{
		
		JoystickTutorial.SetActive (true);
		TutorialMsg.text = "使用操纵杆向前移动。";
		LeanTween.moveLocalY (JoystickTutorial, -100, 1.0f).setLoopClamp ().setUseEstimatedTime(true);
		StartCoroutine(moveRight_cart());
	}

	/// <summary>
	/// Sets isBlackScreenTutorial1 and shows the black screen before the joystick hint. moveRight
	/// then waits for the first movement.
	/// </summary>
	void JoyStickTutorial ()
	{
		
		Constants.isBlackScreenTutorial1 = true;
		blackScreen.SetActive (true);
		JoystickTutorial.SetActive (true);
		TutorialMsg.text = "使用操纵杆向前移动。";
		LeanTween.moveLocalY (JoystickTutorial, 100, 1.0f).setLoopClamp ().setUseEstimatedTime(true);
		StartCoroutine(moveRight());
	}

	public IEnumerator SecondRotation()
	{
		camFollow.enabled = false;
		StartCoroutine (endTutorial ());
		yield break;
	}

	float rotationY;
	GameObject LastEnemy;

	/// <summary>
	/// localRotation.y is a quaternion component, not degrees. For a pure yaw of θ it equals
	/// sin(θ/2), so |y| &gt; 0.5 means the camera has turned past 60 degrees (sin 30° = 0.5).
	/// </summary>
	public IEnumerator RotationTut ()
	{
		while (Mathf.Abs( Camera.transform.localRotation.y)<=0.5f) 
		{
			yield return new WaitForEndOfFrame ();
		}
		CameraMovementTutorial.SetActive (false);
		TutorialMsg.gameObject.SetActive (false);

	}

	/// <summary>
	/// After tutorialIncremental reaches 2, freezes all motion of the Rigidbody on the object
	/// tagged PlayerGolfCart. FindGameObjectWithTag returns null if none exists.
	/// </summary>
	IEnumerator moveRight_cart()
	{
		while (Constants.tutorialIncremental<2) 
		{
			yield return new WaitForEndOfFrame ();
		}
		GameObject.FindGameObjectWithTag ("PlayerGolfCart").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
		JoystickTutorial.SetActive (false);
		TutorialMsg.gameObject.SetActive (false);
	}

	/// <summary>
	/// Waits for the first movement (tutorialIncremental ≥ 1), logs Step2, then hands over to
	/// moveLeft.
	/// </summary>
	IEnumerator moveRight()
	{
		while (Constants.tutorialIncremental<1) 
		{
			yield return new WaitForEndOfFrame ();
		}
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:Step2");
		JoystickTutorial.SetActive (false);

		StartCoroutine(moveLeft());
	}

	/// <summary>
	/// After one second, shows the right-joystick hint with the move-right prompt and waits for
	/// tutorialIncremental ≥ 2 before swipe.
	/// </summary>
	IEnumerator moveLeft()
	{
		yield return new WaitForSeconds (1);
		JoystickTutorial_right.SetActive (true);
		Constants.isBlackScreenTutorial1 = true;
		blackScreen.SetActive (true);
		TutorialMsg.text = "向右移动操纵杆可向右移动。";
		LeanTween.moveLocalX (JoystickTutorial_right, 65, 1.0f).setLoopClamp().setUseEstimatedTime(true);
		while (Constants.tutorialIncremental < 2) 
		{
			yield return new WaitForEndOfFrame ();
		}
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:Step3");

		StartCoroutine(swipe());
	}

	/// <summary>
	/// Same pattern as moveLeft but with the move-left prompt; it also hides the hint and message
	/// itself before swipe.
	/// </summary>
	IEnumerator rotation()
	{
		yield return new WaitForSeconds (1);
		JoystickTutorial_right.SetActive (true);
		TutorialMsg.text = "向左移动操纵杆可向左移动。";
		LeanTween.moveLocalX (JoystickTutorial_right, 65, 1.0f).setLoopClamp().setUseEstimatedTime(true);
		while (Constants.tutorialIncremental < 2) 
		{
			yield return new WaitForEndOfFrame ();
		}
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:Step4");
		JoystickTutorial_right.SetActive (false);
		TutorialMsg.gameObject.SetActive (false);
		StartCoroutine(swipe());
	}


	/// <summary>
	/// Shows the black screen and hides the left hint, then rotationMovement leads straight into
	/// endTutorial.
	/// </summary>
	IEnumerator swipe()
	{
		
		yield return new WaitForSeconds (0);
		Constants.isBlackScreenTutorial1 = true;
		blackScreen.SetActive (true);
		JoystickTutorial_left.SetActive (false);
		rotationMovement ();
	}

	/// <summary>
	/// Paired with JumpTutorialEnd, which only deactivates JumpTut and the message; the looping
	/// tilt tween is not cancelled there.
	/// </summary>
	public void JumpTutorial()
	{
        LeanTween.rotateZ(JumpTut, 5, 1.0f).setLoopClamp().setUseEstimatedTime(true);

        JumpButton.SetActive(true);
		TutorialMsg.gameObject.SetActive (true);
        TutorialMsg.text = "点击跳转按钮\n跳转。";
		JumpTut.SetActive (true);

	}

	public void JumpTutorialEnd()
	{
		TutorialMsg.gameObject.SetActive (false);
		JumpTut.SetActive (false);
	}


	/// <summary>
	/// Fight tutorial chain, driven by tutorialIncremental going from 0 to 5 across waitForEnemy1,
	/// p2hitEnemy1, waitForEnemy2, p2hitEnemy2 and move4Checkpoint. It is reset to 0 first so a
	/// value left by another tutorial cannot skip steps.
	/// </summary>
	IEnumerator waitForEnemy1()
	{
		TutorialMsg.gameObject.SetActive(true);
		TutorialMsg.text = "点击屏幕进入潜行模式。";
		sneakModeHand.SetActive(true);
		blackScreen.SetActive (true);
		Constants.tutorialIncremental = 0;

		yield return new WaitForSeconds(2);
		KickFightButton.SetActive(false);
		KickFightHand.SetActive(false);

		HandFightButton.SetActive(false);
		HandFightHand.SetActive(false);



		// Movement input is jammed until the player enters sneak mode.
		Player.GetComponent<Controller3DExample>().JamJoystick = true;
		// Forcing sneakMode to 0 makes the wait below end only after other code changes it.
		Constants.sneakMode = 0;

		while (Constants.sneakMode==0)
		{
			yield return new WaitForEndOfFrame();
		}


		JoystickTutorial.SetActive(true);
		LeanTween.moveLocalY (JoystickTutorial, 100, 1.0f).setLoopClamp ().setUseEstimatedTime(true);
		sneakPad.SetActive(false);

		Player.GetComponent<Controller3DExample>().JamJoystick = false;

		TutorialMsg.gameObject.SetActive(false);
		sneakModeHand.SetActive(false);
		blackScreen.SetActive(false);


		while (Constants.tutorialIncremental < 1)
        {
            yield return new WaitForEndOfFrame();
        }

        TutorialMsg.text = "点击按钮。";
		TutorialMsg.gameObject.SetActive(true);
		JoystickTutorial.SetActive (false);
		// Stops the looping bob started above so the hint can be restarted cleanly later.
		LeanTween.cancel (JoystickTutorial);
		JoystickTutorial.SetActive(false);
		blackScreen.SetActive(true);
		HandFightButton.SetActive(true);
		HandFightHand.SetActive(true);
		fightTutorial1.SetActive (true);

		StartCoroutine(p2hitEnemy1());
	}

	/// <summary>
	/// Once the punch lands (tutorialIncremental ≥ 2), player control is switched off for 2.5
	/// seconds before the guard is sent toward the player.
	/// </summary>
	IEnumerator p2hitEnemy1()
	{
        yield return new WaitForSeconds(0.1f);
        while (Constants.tutorialIncremental < 2)
        {
            yield return new WaitForEndOfFrame();
        }

		Player.GetComponent<Controller3DExample>().enabled = false;
        yield return new WaitForSeconds(2.5f);
		Player.GetComponent<Controller3DExample>().enabled = true;
       // A single space clears the visible prompt without deactivating the text object.
       TutorialMsg.text = " ";
		HandFightButton.SetActive(false);
		HandFightHand.SetActive(false);

		guardRunTowardsPlayer = true;

		StartCoroutine(waitForEnemy2());
	}

	IEnumerator giftTutorial()
	{
		yield return new WaitForSeconds(1);
		StartCoroutine(waitForEnemy2());
	}

	IEnumerator waitForEnemy2()
	{
        yield return new WaitForSeconds(0.1f);
        // Cancelled before restarting so only one bob tween runs on the joystick hint.
        LeanTween.cancel(JoystickTutorial);
		JoystickTutorial.SetActive (true);
		LeanTween.moveLocalY (JoystickTutorial, 100, 1.0f).setLoopClamp ().setUseEstimatedTime(true);
		while (Constants.tutorialIncremental < 3)
		{
			yield return new WaitForEndOfFrame ();
		}
		LeanTween.cancel(JoystickTutorial);
		JoystickTutorial.SetActive(false);
		blackScreen.SetActive(true);
		KickFightButton.SetActive(true);
		KickFightHand.SetActive(true);

		StartCoroutine(p2hitEnemy2());
	}

	IEnumerator p2hitEnemy2()
	{
		TutorialMsg.gameObject.SetActive(true);
		fightTutorial2.SetActive (true);

		TutorialMsg.text = "点击踢腿按钮进行攻击。";
		// FindObjectOfType returns the first active AIController found, and null if there is none,
		// so one enemy AI must be in the scene.
		FindObjectOfType<AIController>().StopEnemy();
		while (Constants.tutorialIncremental < 4)
		{
			yield return new WaitForEndOfFrame ();
		}

		Player.GetComponent<Controller3DExample>().JamJoystick = false;
		TutorialMsg.gameObject.SetActive(false);
		KickFightButton.SetActive(false);
		KickFightHand.SetActive(false);
		StartCoroutine(move4Checkpoint());
	}

	IEnumerator move4Checkpoint()
	{
        yield return new WaitForSeconds(0.1f);
        JoystickTutorial.SetActive (true);
		LeanTween.moveLocalY (JoystickTutorial, 100, 1.0f).setLoopClamp ().setUseEstimatedTime(true);
        // 5 is the last threshold of the fight chain; reaching it saves the fight tutorial as
        // done.
        while (Constants.tutorialIncremental < 5)
        {
            yield return new WaitForEndOfFrame();
        }
		PreferenceManager.setfighttutorial();
	}

	/// <summary>
	/// Fire-extinguisher chain: Constants.fireExtinguisherTutorial must reach 1 (pick up), then
	/// Constants.isFire must become true (spray), then the counter must reach 2 (checkpoint).
	/// </summary>
	IEnumerator FireExtinguisherTutorial()
	{
		fireTutorialCollider.SetActive (true);
		TutorialMsg.gameObject.SetActive (true);
		TutorialMsg.text = "磨牙把工厂烧了。拿灭火器。";
		yield return new WaitForEndOfFrame ();
		StartCoroutine (FirstFire ());
	}

	IEnumerator FirstFire()
	{
		while (Constants.fireExtinguisherTutorial < 1) {
			yield return new WaitForEndOfFrame ();
		}
		Player.GetComponent<Controller3DExample>().enabled=false;
		// Controller input is off, so the Translate parameter is zeroed; otherwise the Animator
		// would keep its last movement value.
		Player.GetComponent<Animator>().SetFloat("Translate",0.0f);
		blackScreen.SetActive(true);
		TutorialMsg.text = "轻按灭火器按钮";
		FireExtinguisherHand.SetActive (true);
		yield return new WaitForEndOfFrame ();
		StartCoroutine (FireTutorialEnds ());
	}

	IEnumerator FireTutorialEnds()
	{
		while (Constants.isFire==false)
		{
			yield return new WaitForEndOfFrame ();
		}
		Player.GetComponent<Controller3DExample>().enabled=true;
		blackScreen.SetActive (false);
		TutorialMsg.text = " ";
		FireExtinguisherHand.SetActive (false);
		StartCoroutine (FireExtinguisherTutorialCheckPoint ());
	}


	IEnumerator FireExtinguisherTutorialCheckPoint()
	{
		while (Constants.fireExtinguisherTutorial < 2) {
			
			yield return new WaitForEndOfFrame ();
		}
		fireTutorialCollider.SetActive (false);
		PreferenceManager.SetFireExtinguisherTutorial ();

	}



	/// <summary>
	/// Ladder chain using Constants.ladderPipeIncremental, reset to 0 and then awaited at 1 (climb
	/// button), 2 (joystick climb) and 3 (top). It ends in moveForward, which saves the same cart
	/// flag as OnEnable's level-4 branch.
	/// </summary>
	IEnumerator wait4door()
	{
		Constants.ladderPipeIncremental = 0;
		Hud.hudItems.SetActive (false);
		Hud.hudItems.SetActive (true);
		TutorialMsg.gameObject.SetActive (false);
		yield return new WaitForSeconds (0.1f);
		while (Constants.ladderPipeIncremental < 1) 
		{
			yield return new WaitForEndOfFrame ();
		}
		// The joystick stays jammed while the climb-button hint is shown, and go2wrdKey releases
		// it.
		Player.GetComponent<Controller3DExample> ().JamJoystick = true;
		TutorialMsg.gameObject.SetActive (true);
		TutorialMsg.text = "轻按攀登按钮。";
		climbButtonHand.SetActive (true);
		StartCoroutine (go2wrdKey ());
	}

	IEnumerator go2wrdKey()
	{
        yield return new WaitForSeconds(0.1f);
        while (Constants.ladderPipeIncremental < 2) 
		{
			yield return new WaitForEndOfFrame ();
		}
		Player.GetComponent<Controller3DExample> ().JamJoystick = false;
		TutorialMsg.gameObject.SetActive (false);
		climbButtonHand.SetActive (false);
		JoystickTutorial.SetActive (true);
		LeanTween.moveLocalY (JoystickTutorial, -100, 1.0f).setLoopClamp ().setUseEstimatedTime(true);
		TutorialMsg.text = "向上移动操纵杆往上爬。";
		TutorialMsg.gameObject.SetActive (true);

		StartCoroutine (openDoor ());
	}
	IEnumerator openDoor()
	{
        yield return new WaitForSeconds(0.1f);
        while (Constants.ladderPipeIncremental < 3) 
		{
			yield return new WaitForEndOfFrame ();
		}
		JoystickTutorial.SetActive (false);
		TutorialMsg.gameObject.SetActive (false);
		StartCoroutine (moveForward());
	}
	IEnumerator moveForward()
	{
        yield return new WaitForSeconds(0.1f);
        PreferenceManager.setcarttutorial();
	}

	/// <summary>
	/// Polls every 0.1 s instead of every frame; only the hand hint is hidden afterwards, and the
	/// super-move button stays visible.
	/// </summary>
	IEnumerator superMoveTutorial()
	{
        yield return new WaitForSeconds(0.1f);
        SuperMoveButton.SetActive (true);
		SuperMoveHand.SetActive (true);
		Constants.tutorialIncremental = 0;
		while (Constants.tutorialIncremental < 1) 
		{
			yield return new WaitForSeconds (0.1f);
		}
		SuperMoveHand.SetActive (false);
	}

	/// <summary>
	/// Waits for Constants.pickGun to reach 1 to show the prompt and 2 to clear it. It also clears
	/// is_tutorialStarted, which OnEnable sets for the firing tutorial.
	/// </summary>
	public IEnumerator pickGun()
	{
		while (Constants.pickGun < 1) 
		{
			yield return new WaitForEndOfFrame ();
		}
		TutorialMsg.gameObject.SetActive (true);
		TutorialMsg.text = "拿起枪。";
		while (Constants.pickGun < 2) 
		{
			yield return new WaitForEndOfFrame ();
		}
		TutorialMsg.gameObject.SetActive (false);
		gunCollider.SetActive (false);
		Constants.is_tutorialStarted = false;
	}

	/// <summary>
	/// Waits while gunFireTutorial is 0. GunFireTutorialEnd then waits only while it equals 1, so
	/// any other value ends the step.
	/// </summary>
	public IEnumerator UseGunTutorial()
	{
		while (Constants.gunFireTutorial == 0) 
		{
			yield return new WaitForEndOfFrame ();
		}
		TutorialMsg.gameObject.SetActive (true);
		TutorialMsg.text = "移动发射按钮。";
		blackScreen.SetActive (true);
		gunFireHand.SetActive (true);
		LeanTween.moveLocalY (gunFireHand, -100, 1.0f).setLoopClamp ().setUseEstimatedTime(true);
		StartCoroutine (GunFireTutorialEnd ());
	}

	public IEnumerator GunFireTutorialEnd()
	{
		while (Constants.gunFireTutorial == 1) 
		{
			yield return new WaitForEndOfFrame ();
		}
		TutorialMsg.gameObject.SetActive (false);
		blackScreen.SetActive (false);
		gunFireHand.SetActive (false);
		PreferenceManager.SetGunFireTutorial ();
	}

	public IEnumerator RotateGun()
	{
		TutorialMsg.gameObject.SetActive (true);
		TutorialMsg.text = "旋转射击操纵杆";
		blackScreen.SetActive (true);
		gunFireRotateHand.SetActive (true);
		while (Constants.gunFireRotateTutorial == 0) 
		{
			// Turns the hand 1 degree per frame around rotateAround's position about world z. This
			// depends on frame rate: at 60 fps a full circle takes 6 seconds.
			gunFireRotateHand.transform.RotateAround (rotateAround.transform.position, Vector3.forward, 1);
			yield return new WaitForEndOfFrame ();
		}
		TutorialMsg.gameObject.SetActive (false);
		blackScreen.SetActive (false);
		gunFireRotateHand.SetActive (false);
		PreferenceManager.SetGunRotateTutorial ();
	}


	/// <summary>
	/// Entry point of the tree-climb chain: ClimbUp, then ClimbDown and ShowLionCOme in parallel,
	/// then JumpDownFromTree and ClimbTutorialEnds.
	/// </summary>
	public void ClimbTreeTutorial()
	{
		climbCollider.SetActive (true);
		climbHand.SetActive(true);
		StartCoroutine (ClimbUp ());
	}

	public IEnumerator ClimbUp()
	{
		while (isLionSeen==false) 
		{
			yield return new WaitForEndOfFrame ();
		}
		TutorialMsg.gameObject.SetActive (true);
		TutorialMsg.text = "狮子正向你走来。爬上树";
		while (climbStep ==0) 
		{
			yield return new WaitForEndOfFrame ();
		}
		climbHand.SetActive(false);
		TutorialMsg.gameObject.SetActive (true);
		LeanTween.moveLocalY (JoystickTutorial, 100, 1.0f).setLoopClamp ().setUseEstimatedTime(true);
		JoystickTutorial.SetActive (true);
		// Both coroutines start in the same frame. ShowLionCOme runs up to its 30-second wait at
		// once, so its lion text replaces the message right away.
		StartCoroutine (ClimbDown ());
		StartCoroutine( ShowLionCOme());
	}

	public IEnumerator ShowLionCOme()
	{
	    isLion =true;
		TutorialMsg.text = "狮子来了";
		level2LionCome.SetActive(true);
		yield return new WaitForSeconds (30);
		// Destroys every object with the enemy tag, not only the lion, after 30 seconds. Clearing
		// isLion then releases ClimbDown.
		GameObject[] enermy= GameObject.FindGameObjectsWithTag (Constants.TANK3D_TAG_ENEMY);
		foreach(GameObject go in enermy)
			Destroy(go);
		isLion=false;
	}

	public IEnumerator ClimbDown()
	{
		while (climbStep ==1) 
		{
			yield return new WaitForEndOfFrame ();
		}
		// ClimbDown keeps this hold-on message until isLion becomes false, so the climb-down hint
		// appears only after the lion timer ends.
		TutorialMsg.text = "坚持到狮子走";
		JoystickTutorial.SetActive (false);
		while (isLion ==true) 
		{
			yield return new WaitForEndOfFrame ();
		}
		climbDownHand.SetActive(true);
		LeanTween.moveLocalY (climbDownHand, 0, 1.0f).setLoopClamp ().setUseEstimatedTime(true);
		TutorialMsg.text = "从树上爬下来";
		while (climbStep==2) 
		{
			yield return new WaitForEndOfFrame ();
		}
		StartCoroutine (JumpDownFromTree ());
	}

	/// <summary>
	/// Runs once climbStep has left 2. It waits for it to leave 3, then saves the climb flag and
	/// ClimbTutorialEnds releases the joystick and guiding arrow.
	/// </summary>
	public IEnumerator JumpDownFromTree()
	{
		climbDownButton.SetActive(true);
		climbDownHand.SetActive(false);
		climbJumpHand.SetActive(true);
		TutorialMsg.text="从树上跳下来";
		climbCollider.SetActive (false);
		while (climbStep==3) 
		{
			yield return new WaitForEndOfFrame ();
		}
		PreferenceManager.setClimbTutorial ();
		ClimbTutorialEnds ();
	}

	public void ClimbTutorialEnds()
	{
		guidingArrow.enabled = true;
		TutorialMsg.text =" ";
		Player.GetComponent<Controller3DExample> ().JamJoystick = false;
		climbJumpHand.SetActive(false);
	}

	/// <summary>
	/// Jams movement and shows the spear hint until huntSteps leaves 0, then saves the hunt flag
	/// and frees the joystick.
	/// </summary>
	public IEnumerator StartHunt()
	{
		Player.GetComponent<Controller3DExample> ().JamJoystick = true;
		TutorialMsg.gameObject.SetActive (true);
		TutorialMsg.text = "掷矛狩猎";
		spearButton.SetActive (true);
		spearButtonHand.SetActive (true);
		while (huntSteps == 0) 
		{
			yield return new WaitForEndOfFrame ();
		}
		spearButtonHand.SetActive (false);
		TutorialMsg.text = " ";
		PreferenceManager.setHuntTutorial ();
		Player.GetComponent<Controller3DExample> ().JamJoystick = false;
		yield return null;
	}
}

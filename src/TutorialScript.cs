/*
 * Drives a step-by-step in-game tutorial of dialogs, pulsing arrows and button locks. Steps chain
 * through Invoke calls by method name after fixed delays, or through Update. Update polls a
 * private CanCheck flag set when a step is shown, then waits for a shared Constants flag raised
 * elsewhere; both flags are cleared once the step advances. Most dialogs pause play through hud,
 * and their continue handlers resume it. Invoke targets are strings, so renaming a step method
 * breaks the chain without a compile error.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {

	public	PlayerScript_old		player;
	
	public	HudScript_old 			hud;
	
	public	TextMesh 			    WelcomeText;
	
	public	GameObject				bg;
	
	public	AnimateTweenUsingPositionArray				welcomeDialog;
	
	public	GameObject				moveDialog;

	public	GameObject				airstrikeDialog;

	public	GameObject				refillDialog;

	public	GameObject				tutorialCompleteDialog;

	public	GameObject				navigationDialogue;

	public	GameObject				airstrikeArrow;

	public	GameObject				refillArrow;

	public	GameObject				instructionArrow;

	public	GameObject				AimTexture;

	/// <summary>
	/// Each CanCheck flag arms one poll in Update; it is set when a step's dialog opens and cleared
	/// on the first matching input, so the step advances once.
	/// </summary>
	private	bool					CanCHeckFingerUp=false;
	private	bool					CanCheckZoom=false;
	private	bool					CanCheckZoomController=false;
	private	bool					CanCheckFire=false;
	private	bool					CanCheckDive=false;

	
	public AnimateTweenUsingPositionArray FireButton;
	public AnimateTweenUsingPositionArray ZoomButton;
	public AnimateTweenUsingPositionArray Fire2;

	public AnimateTweenUsingPositionArray WarningDialogue;
	public AnimateTweenUsingPositionArray AttackDialogue;
	public AnimateTweenUsingPositionArray WarningFire;
	public AnimateTweenUsingPositionArray AttackFire;



	public	GameObject				Arrow1;

	public	GameObject				Arrow2;

	public	GameObject				ArrowZoom;

	public	GameObject				ArrowZoomOut;

	public	GameObject				ArrowFire;


	public	GameObject				btnAirstrike;
	public	GameObject				btnInVul;
	public	GameObject				btnMines;
	public	GameObject				btnHealthUp;
	public	GameObject				btnPowerUp;

	public	GameObject				ZoomDialogue;
	public	GameObject				ZoomInOutDialogue;
	public	GameObject				FireDialogue;
	public	GameObject				tutorial2Dialog;
	public	GameObject				ShootAgainDialogue;


	void Awake()
	{
		// Starts hidden, so Update polls nothing until something activates the object.
		this.gameObject.SetActive( false );
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (CanCHeckFingerUp) 
		{
			// Releasing mouse button 0 ends the navigation step and queues the zoom step 1.5
			// seconds later.
			if(Input.GetMouseButtonUp(0))
			{
				CanCHeckFingerUp=false;
				navigationDialogue.SetActive(false);
				Invoke("showZoomDialogue",1.5f);
			}
		}

		if (CanCheckZoom) 
		{
			if(Constants.ZoomPressed)
			{
				CanCheckZoom=false;
				ZoomButton.MoveToPostion(1,false,0);
				// The shared flag is reset here so a later zoom press does not count toward
				// another step.
				Constants.ZoomPressed=false;
				ZoomDialogue.SetActive(false);
				Invoke("ShowZoomInOutDialogue",0.5f);
			}
		}

		if (CanCheckZoomController) 
		{
			if(Constants.ZoomControllerPressed)
			{
				CanCheckZoomController=false;
				Constants.ZoomControllerPressed=false;
				ZoomInOutDialogue.SetActive(false);
				Invoke("ShowFireDialogue",1f);
			}
		}

		if (CanCheckFire) 
		{
			if(Constants.PlayerHasFired)
			{
				CanCheckFire=false;
				// Clearing PlayerHasFired keeps an earlier shot from satisfying the next fire
				// check.
				Constants.PlayerHasFired=false;
				FireDialogue.SetActive(false);
				Invoke("ShowFireAgainDialogue",0.5f);
			}
		}



		
		

		// Both dive checks share CanCheckDive, so whichever attack flag is seen first clears it
		// and the other block is skipped. If both flags are set in one frame, the flying-dragon
		// dialog opens and FireDragonAttackStart stays set.
		if (CanCheckDive) {
			if (Constants.FlyingDragonAttackStart) {
				CanCheckDive = false;
				Constants.FlyingDragonAttackStart = false;
				AttackDialogue.MoveToPostion (0, false, 0f, hud.OnPausePressed);
			}
		
		}

		if (CanCheckDive) {
			if (Constants.FireDragonAttackStart) {
				CanCheckDive = false;
				Constants.FireDragonAttackStart = false;
				AttackFire.MoveToPostion (0, false, 0f, hud.OnPausePressed);
			}
			
		}
	}

	#region delegates

	void OnEnable()
	{
	}

	void OnDisable()
	{
		// Detaches OnRefillPressed from the static refill event; removing a handler that was never
		// added has no effect on a C# event.
		HudScript_old.OnRefillBtnPressed -= OnRefillPressed;
	}
	#endregion

	#region TUTORIAL 2

	void showTutorialTwo()
	{
		tutorial2Dialog.SetActive (true);
	}

	/// <summary>
	/// Ends tutorial two by restoring button colliders, hiding its dialog and the backdrop, and
	/// resuming play.
	/// </summary>
	void onTutorial2DialogPressed()
	{
		enableAllBtns ();
		tutorial2Dialog.SetActive (false);
		hud.OnResumePressed ();
		bg.SetActive (false);
	}
	#endregion



	#region TUTORIALS
	void ShowWelcome()
	{
		bg.SetActive (true);
		// PauseHud is handed to MoveToPostion along with the target position 0.
		welcomeDialog.MoveToPostion( 0,false,0,PauseHud );

	}

	/// <summary>
	/// ShowWelcome1 and ShowWelcome2 open the level 3 and level 5 warnings; their continue handlers
	/// arm CanCheckDive and record through PreferenceManager that the warning was shown.
	/// </summary>
	void ShowWelcome1()
	{
		bg.SetActive (true);
		WarningDialogue.MoveToPostion(0,false,0, hud.OnPausePressed);
		
	}

	void ShowWelcome2()
	{
		bg.SetActive (true);
		WarningFire.MoveToPostion(0,false,0, hud.OnPausePressed);
		
	}
	void PauseHud()
	{
		hud.OnPausePressed ();
	}

	public void OnWelcomeContinuePressed()
	{
		
		hud.OnResumePressed ();

		welcomeDialog.MoveToPostion( 1,false,0 );
		bg.SetActive (false);
		disableAllBtns ();
		// Starts the movement chain: movement dialog after 2 s, then navigation, zoom, zoom
		// in/out, fire and shoot-again, each opened by the step before.
		Invoke ("showMovementDialog",2F);
		
	}
	public void showMovementDialog()
	{
		bg.SetActive (true);
		moveDialog.SetActive (true);
		hud.OnPausePressed ();
	}


	public void OnTouchContinuePressed()
	{
		bg.SetActive (false);
		moveDialog.SetActive (false);
		hud.OnResumePressed ();

		// Both run 2 seconds later: the navigation hint arms the finger-up check, and seeAtEnemy
		// calls player.seeAtEnemy.
		Invoke ("showNavigationDialogue", 2f);
		Invoke ("seeAtEnemy", 2f);
	
	}

	public void showNavigationDialogue()
	{
		navigationDialogue.SetActive (true);
		CanCHeckFingerUp = true;
		// Ping-pong loops move each arrow 50 units left and back every 0.2 seconds.
		LeanTween.moveX (Arrow1, Arrow1.transform.position.x - 50, 0.2f).setLoopPingPong ();
		LeanTween.moveX (Arrow2, Arrow2.transform.position.x - 50, 0.2f).setLoopPingPong ();
	}

	public void showZoomDialogue()
	{
		CanCheckZoom = true;
		ZoomDialogue.SetActive (true);
		ZoomButton.MoveToPostion (0, false, 0f);

		LeanTween.moveX (ArrowZoom, ArrowZoom.transform.position.x - 30, 0.5f).setLoopPingPong ();
	}


	public void ShowZoomInOutDialogue()
	{
		CanCheckZoomController = true;
		ZoomInOutDialogue.SetActive (true);
		LeanTween.moveY (ArrowZoomOut, ArrowZoom.transform.position.y - 5, 0.5f).setLoopPingPong ();
	}

	public void ShowFireDialogue()
	{
		CanCheckFire = true;
		FireDialogue.SetActive (true);
		Fire2.MoveToPostion (0, false, 0f);
		LeanTween.moveX (ArrowFire, ArrowFire.transform.position.x - 30, 0.5f).setLoopPingPong ();
	}

	/// <summary>
	/// Last step of the movement chain; onShootAgainPressed closes it and resumes play.
	/// </summary>
	public void ShowFireAgainDialogue()
	{
		ShootAgainDialogue.SetActive (true);
		hud.OnPausePressed ();
	}

	public void onShootAgainPressed()
	{
		ShootAgainDialogue.SetActive (false);
		hud.OnResumePressed ();
	}

	public void OnLevel3WarningPressed()
	{
		bg.SetActive (false);
		// Arming CanCheckDive makes Update wait for the next dragon attack flag to show the attack
		// dialog.
		CanCheckDive = true;
		Methods.resumeGame ();
		WarningDialogue.MoveToPostion(1,false,0);
		PreferenceManager.setLevel3TutorialShown ();
	}

	public void OnLevel3AttackPressed()
	{
		Methods.resumeGame ();
		AttackDialogue.MoveToPostion(1,false,0);

	}

	public void OnLevel5WarningPressed()
	{
		bg.SetActive (false);
		CanCheckDive = true;
		Methods.resumeGame ();
		WarningFire.MoveToPostion(1,false,0);
		PreferenceManager.setLevel5TutorialShown ();
	}

	public void OnLevel5AttackPressed()
	{
		Methods.resumeGame ();
		AttackFire.MoveToPostion(1,false,0);
		
	}


	void seeAtEnemy()
	{
		player.seeAtEnemy ();
	}
	
	public void spawnEnemiesForTutorial()
	{
		// Starts the power-up chain: airstrike dialog after 5 s, the btnInVul press, refill dialog
		// 8 s later, the btnPowerUp press, instruction arrow 10 s later, then the completion
		// dialog 3 s after OnRojerThat.
		Invoke ("useAirStrike",5f);
		


	}
	public void useAirStrike()
	{

		bg.SetActive (true);
		hud.OnPausePressed ();
		airstrikeDialog.SetActive (true);
	}

	public void OnAirstrikeContinuePressed()
	{

		enableCollider (btnInVul, true);
		bg.SetActive (false);
		airstrikeDialog.SetActive (false);
		airstrikeArrow.SetActive (true);
		
		// setUseEstimatedTime drives these loops by real time rather than scaled game time, so
		// they keep moving if the pause stops Time.timeScale.
		LeanTween.scale (btnInVul, new Vector3 (1.2f, 1.2f, 1.2f), 0.2f).setLoopPingPong ().setUseEstimatedTime(true);
		LeanTween.moveX (airstrikeArrow, 145, 0.2f).setLoopPingPong ().setUseEstimatedTime(true);
	}

	public void OnAirStrikePressed()
	{
		hud.OnResumePressed ();
		airstrikeArrow.SetActive (false);

		Invoke ("showRefillDialog", 8f);

		// The collider is locked again, and the pulse is cancelled with the scale set back to one,
		// since cancelling leaves the button at whatever size the loop reached.
		enableCollider (btnInVul, false);
		btnInVul.transform.localScale = Vector3.one;
		LeanTween.cancel (btnInVul);
	}

	public void showRefillDialog()
	{
		bg.SetActive (true);
		hud.OnPausePressed ();
		refillDialog.SetActive (true);
		enableCollider (btnPowerUp, true);	
	}

	public void OnRefillContinuePressed()
	{
		enableCollider (btnPowerUp, true);
		bg.SetActive (false);
		refillDialog.SetActive (false);
		refillArrow.SetActive (true);
		
		LeanTween.scale (btnPowerUp, new Vector3 (1.2f, 1.2f, 1.2f), 0.2f).setLoopPingPong ().setUseEstimatedTime(true);
		LeanTween.moveX (refillArrow, 225, 0.2f).setLoopPingPong ().setUseEstimatedTime(true);
	}
	/// <summary>
	/// This is also the handler that OnDisable removes from HudScript_old.OnRefillBtnPressed.
	/// </summary>
	public void OnRefillPressed()
	{
		LeanTween.cancel (btnPowerUp);
		btnPowerUp.transform.localScale = Vector3.one;
		enableCollider (btnPowerUp, false);
		hud.OnResumePressed ();
		refillArrow.SetActive (false);

		
		Invoke ("showInsctructionDialog", 10f);
	}

	public void showInsctructionDialog()
	{
		EnemySpawnManager spawnManager = GameObject.FindGameObjectWithTag ("SpawnManager").GetComponent<EnemySpawnManager> ();

		instructionArrow.SetActive (true);
		LeanTween.moveX (instructionArrow, -100, 0.2f).setLoopPingPong ().setUseEstimatedTime(true);
		hud.OnPausePressed ();
	}

	public void OnRojerThat()
	{
		hud.OnResumePressed ();
		instructionArrow.SetActive (false);
		Invoke ("showTutorialCompleteDialog", 3f);

	}

	public void showTutorialCompleteDialog()
	{
		bg.SetActive (true);
		// The tutorial is recorded as shown before the final dialog opens, so the record is saved
		// even if continue is never pressed.
		PreferenceManager.setGameTutorialShown ();
		hud.OnPausePressed ();
		tutorialCompleteDialog.SetActive (true);
	}

	public void onTutorialContinuePressed()
	{

		bg.SetActive (false);
		hud.OnResumePressed ();
		tutorialCompleteDialog.SetActive (false);
		// Deactivating stops Update polling; enableAllBtns still runs afterward because
		// SetActive(false) does not end the current method.
		this.gameObject.SetActive( false );
		enableAllBtns ();
			
	}
	#endregion
	#region TUTORIAL_UTILTIES

	void disableAllBtns()
	{
	}
	/// <summary>
	/// Restores colliders on btnInVul, btnHealthUp and btnPowerUp; btnAirstrike and btnMines are
	/// left as they are.
	/// </summary>
	public void enableAllBtns()
	{
		enableCollider (btnInVul, true);
		enableCollider (btnHealthUp, true);
		enableCollider (btnPowerUp, true);
	}

	void enableCollider(GameObject btn,bool enable)
	{
		// Toggling the Collider is how the tutorial locks and unlocks taps, so each button object
		// needs a Collider component.
		btn.GetComponent<Collider> ().enabled = enable;
	}
	#endregion


}

/*
 * Runs a timed dragon-hunting level. It counts down the clock, tracks kills against
 * TotalDragonCount, and shows LevelWinFailPrefab, setting Constants.isGameOver to true on timeout
 * or to false when the kill total is reached. Dragons join through RegisterDragon, and the first
 * AlertAll call alerts all of them and switches the music. After that, Update sends one airborne
 * dragon at a time into an attack once no grounded, living non-runner dragon remains, then waits
 * for AirAttackEnded before choosing another. StartSlowMotion eases Time.timeScale down to
 * timeSlowLimit and back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DragonsSceneBehaviour : MonoBehaviour
{
	/// <summary>
	/// Filled only by RegisterDragon; Update and AlertAll walk it in registration order.
	/// </summary>
	List<DragonController> dragons;

	bool alreadyAlerted;
	/// <summary>
	/// True from the moment one dragon is told to attack until AirAttackEnded is called; no further
	/// attack orders are given meanwhile.
	/// </summary>
	bool waitingForAttackEnd;    
	
	public MouseLook controlScript;
	public int TotalDragonCount;
	public int DragonKilledCount;
	public GameObject LevelWinFailPrefab;

	float TimeRemaining;

	public TextMesh timer;
	public TextMesh dragonCounts;
	public float LevelTotalTime = 5f;
	public DragonsContractController contracts;
	bool hasGround = true;

	public float timeSlowLimit = .5f;
	bool isInSlowMotion;

	// Awake
	void Awake()
	{
		if (contracts != null) {
			contracts.init (this);
		}
		dragons = new List<DragonController> ();

		TimeRemaining = LevelTotalTime;

		Constants.Total_Dragons = TotalDragonCount;
		// Shows kills over total, e.g. "(0/8)".
		dragonCounts.text = "(" + DragonKilledCount.ToString () + "/" + TotalDragonCount.ToString () + ")";
		StartCoroutine (playAfterFixedUpdate ());
	}

	IEnumerator playAfterFixedUpdate()
	{
		// Wait until the sound container is available before starting the music.
		while (GameObject.FindGameObjectWithTag ("SoundContainer") == null)
			yield return null;
		Methods.playMusic (Constants.getAudioFromContainer ("GameplayBG"));
	}

	void Update()
	{
		// The clock only runs while this preference reports true.
		if (PreferenceManager.getGameTutorialShowin ())
		{
			TimeRemaining -= Time.deltaTime;
		}

		// Example: 125.7 seconds gives minutes 2 and seconds 5, shown as "2:5" with no zero
		// padding.
		var minutes = (int)(TimeRemaining % 3600 / 60);
		var seconds = (int)TimeRemaining % 60;

		timer.text = minutes + ":" + seconds;

		// Once the time is below zero this branch runs every frame, activating the result object
		// again each time.
		if (TimeRemaining < 0) 
		{
			Constants.isGameOver = true;
			LevelWinFailPrefab.SetActive (true);
		}

		if (alreadyAlerted && !waitingForAttackEnd) 
		{
			int i = 0;
			int len = dragons.Count;
			// Assumes no ground attacker is left until the scan finds a grounded dragon that is
			// alive and not a runner.
			hasGround = false;
			DragonController dragon;
			for (i = 0; i < len; i++) 
			{
				dragon = dragons [i];
				if (dragon.isGrounded && !dragon.isRunner && !dragon.isDead) 
				{
					hasGround = true;
					break;
				}
			}
			if (!hasGround) 
			{
				// Reached only when every grounded dragon is dead or a runner; CanAttack is
				// cleared on all dragons before one flyer is picked.
				for (i = 0; i < len; i++) 
				{
					dragons [i].GetComponent<Animator> ().SetBool ("CanAttack", false);
				}
				for (i = 0; i < len; i++) 
				{
					dragon = dragons [i];
					// Picks the first living airborne dragon in registration order with
					// isBackInAir set, clears that flag so it is not picked again straight away,
					// and blocks new orders until AirAttackEnded.
					if (!dragon.isGrounded && dragon.isBackInAir &&  !dragon.isDead) 
					{
						dragon.GetComponent<Animator> ().SetTrigger ("CanAttack");
						dragon.isBackInAir = false;
						waitingForAttackEnd = true;
						Methods.playSound (Constants.getAudioFromContainer ("DragonScreamFlying"));
						break;
					}
				}
			}
		}
	}

	public void RegisterDragon(DragonController dragon)
	{
		dragons.Add (dragon);
	}

	// add slow down effect, then return to normal speed
	IEnumerator slowMotion(float delay, float lenght)
	{
		isInSlowMotion = true;
		// WaitForSeconds runs on scaled time, so with timeSlowLimit 0.5 a lenght of 1 lasts about
		// 2 real seconds.
		yield return new WaitForSeconds (delay);
		// Each frame lowers the scale by that frame's delta time; the assignment after the loop
		// clamps any overshoot to the limit.
		while (Time.timeScale > timeSlowLimit) 
		{
			Time.timeScale -= Time.deltaTime;
			yield return null;
		}
		Time.timeScale = timeSlowLimit;
		yield return new WaitForSeconds (lenght);
		while (Time.timeScale < 1.0f) 
		{
			Time.timeScale += Time.deltaTime;
			yield return null;
		}
		Time.timeScale = 1.0f;
		isInSlowMotion = false;
	}

	public void StartSlowMotion(float delay, float lenght)
	{
		// The flag is set before the coroutine starts, so calls made while one is running are
		// ignored; the coroutine clears it once the scale is back to 1.
		if (!isInSlowMotion) 
		{
			isInSlowMotion = true;
			StartCoroutine (slowMotion (delay, lenght));
		}
	}

	public void OnDragonDeath()
	{
		Methods.playSound (Constants.getAudioFromContainer ("DragonDie"));
		DragonKilledCount++;
		PreferenceManager.upgradeKillShots (1);
		CheckKillAchievements ();
		Constants.KIll_count_dragons++;
		dragonCounts.text = "("+DragonKilledCount.ToString()+"/"+TotalDragonCount.ToString()+")";

		// Uses exact equality, so the win screen appears on the kill that reaches the total.
		if (DragonKilledCount == TotalDragonCount) 
		{
			Constants.isGameOver = false;
			LevelWinFailPrefab.SetActive (true);
		}
	}

	private void CheckKillAchievements() {
		// Reads the stored count after upgradeKillShots has added this kill; only exact threshold
		// values unlock, so each achievement fires when a single kill moves the count onto that
		// number.
		int killShots = PreferenceManager.getKillShots ();
		switch (killShots) {
		case 1:
			PlayServicesManager.UnlockAchievement ("ACHIEVEMENT_ID_SHOT_DOWN_FIRST_DRAGON"); //achievement_shot_down_first_dragon           
			break;
		case 5:
			PlayServicesManager.UnlockAchievement ("ACHIEVEMENT_ID_SHOT_DOWN_5_DRAGONS"); //achievement_shot_down_5_dragons
			break;
		case 10:
			PlayServicesManager.UnlockAchievement ("ACHIEVEMENT_ID_SHOT_DOWN_10_DRAGONS");//achievement_shot_down_10_dragons
			break;
		case 20:
			PlayServicesManager.UnlockAchievement ("ACHIEVEMENT_ID_SHOT_DOWN_20_DRAGONS");//achievement_shot_down_20_dragons
			break;
		case 50:
			PlayServicesManager.UnlockAchievement ("ACHIEVEMENT_ID_SHOT_DOWN_50_DRAGONS");//achievement_shot_down_50_dragons
			break;
		case 100:
			PlayServicesManager.UnlockAchievement ("ACHIEVEMENT_ID_SHOT_DOWN_100_DRAGONS");//achievement_shot_down_100_dragons
			break;
		case 250:
			PlayServicesManager.UnlockAchievement ("ACHIEVEMENT_ID_SHOT_DOWN_250_DRAGONS");//achievement_shot_down_250_dragons
			break;
		case 500:
			PlayServicesManager.UnlockAchievement ("ACHIEVEMENT_ID_SHOT_DOWN_500_DRAGONS");//achievement_shot_down_500_dragons
			break;
		}

	}

	public void AlertAll(DragonController source)
	{
		// Only the first call has any effect; later alerts from other dragons are ignored.
		if(alreadyAlerted)
		{
			return;
		}

		alreadyAlerted = true;
		var len = dragons.Count;
		for(var i=0;i<len;i++)
		{
			dragons[i].AlertDragon(source);
		}

		Methods.stopMusic (Constants.getAudioFromContainer ("GameplayBG"));
		Methods.playMusic (Constants.getAudioFromContainer ("GameplayBGDragon"));
		Methods.playSound(Constants.getAudioFromContainer("DragonAlerted"));
	}

	/// <summary>
	/// Clears the wait so Update can order the next air attack.
	/// </summary>
	public void AirAttackEnded()
	{
		waitingForAttackEnd = false;
	}
}

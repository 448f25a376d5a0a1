/*
 * Counts the mission's enemies once the scene has started, tracks kills, and reports mission
 * start, failure and each kill to analytics through GAManager. Start also applies the saved music
 * setting and marks the current scene as gameplay. enemyCount counts down from totalEnemies as
 * EnemyDied is called, and the public counters are all derived from those two fields. PlayerDied
 * hands off to the HUD's game-over screen, while the kill that brings enemyCount to zero triggers
 * level completion.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Tank3DLevelController : MonoBehaviour {

    [SerializeField]
    private HudScript_old hudscript;

	private int enemyCount;
	private int totalEnemies;
	
	public int TotalEnemies {
		get {
			return totalEnemies;
		}
	}

    GameObject music;

	private HealthController playerHealthController;

	IEnumerator Start() {

        music = GameObject.Find("AudioSource");
        if (PreferenceManager.getMusicStatus())
            Methods.playMusic(music.GetComponent<AudioSource>());
        else
            Methods.stopMusic(music.GetComponent<AudioSource>());

        Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;

		// Until this step passes, both counters are 0, so EnemiesEliminated and RemainingEnemies
		// also read 0.
		yield return new WaitForFixedUpdate();
		GameObject player = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
		playerHealthController = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).GetComponent<HealthController>();
		
		GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
		GameObject[] airTurret = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_SAM);
		GameObject[] planeEnemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_AIRATTACK);
        GameObject[] stationaryEnemies = GameObject.FindGameObjectsWithTag("LandTurret");

		// Four tag groups are summed; e.g. 4 enemies, 2 SAM turrets, 1 air attacker and 0 land
		// turrets give 7.
		totalEnemies = enemyCount = enemies.Length + airTurret.Length + planeEnemies.Length + stationaryEnemies.Length;

        if (totalEnemies == 0) 
        {
            // With nothing tagged, three EnemyDied calls are still needed before the level
            // completes.
            totalEnemies = enemyCount = 3;
        }
		
		
		int xpCount = 0;

		print("TOTAL XP: " + (int) (xpCount * 0.1f));
	
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.Return_Game_Mode() + "Mission" + Constants.Selected_Level.ToString() + ":Start");
        SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "Castle", "MissionStart", "Mission" + Constants.Selected_Level);

    }

	public int EnemiesEliminated {
		get {
			// RemainingEnemies subtracts this from totalEnemies, so it always equals enemyCount;
			// e.g. totalEnemies 7 and enemyCount 5 give 2 eliminated and 5 remaining.
			return totalEnemies - enemyCount;
		}
	}

	public int EnemiesCount {
		get {
			return totalEnemies;
		}
	}
	
	public int RemainingEnemies() {
		return EnemiesCount - EnemiesEliminated;
	}

	void Update () {

	}
	
	void PlayerDied()
	{
		// Fail
		SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.Return_Game_Mode() + "Mission" + Constants.Selected_Level.ToString() + ":Fail");

        // Progression Event Fail
        SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "Bank", "LevelFail", "Level" + Constants.Selected_Level);

        hudscript.gameOver();
	}
	
	void EnemyDied()
	{
        // Uses <= so every call after the count reaches zero also reaches lvlComplete.
        if (--enemyCount <= 0)
        {
            hudscript.lvlComplete(false);
        }
        // Logged after the completion check, so the final kill is reported too; the suffix is the
        // eliminated count, e.g. ShipDestroyed3 for the third kill.
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.Return_Game_Mode() + "Mission" + Constants.Selected_Level.ToString() + ":ShipDestroyed" + (totalEnemies - enemyCount).ToString());
    }
}

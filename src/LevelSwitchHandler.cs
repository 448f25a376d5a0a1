/*
 * Places the player at a start point chosen by the current mission type and lets play resume after
 * a continue. It listens to LevelCompleteFailScript.OnContinuePressed only while enabled.
 * setStartingPosition must run before startMovement or onContinuePressed, since both use the start
 * point it stores.
 */
using UnityEngine;

public class LevelSwitchHandler : MonoBehaviour {
	public PlayerScript_old player;
	public HudScript_old hud;

	public Transform[] SADstartingPos;
	public Transform[] PABstartingPos;

	public EnemySpawnManager levelSpawnManager;

    public LevelData lvlData;

	private int posNumber;

	
    void OnEnable(){
        // In test mode this object's own level data becomes the current level data.
        if(LMC.isTestMode){
            LMC.currentLevelData=lvlData;
        }
        LevelCompleteFailScript.OnContinuePressed += onContinuePressed;
    }
    
	void OnDisable(){
        LevelCompleteFailScript.OnContinuePressed -= onContinuePressed;
	}

	// Use this for initialization
	void Start () {
	}

	public void setStartingPosition(){

		// The start index comes from lvlData, not from the current level data. If the mission type
		// matches neither case, currentStartPos keeps its previous value.
		if(LMC.currentLevelData.missionType == LevelData.MissionType.StandAndDeliver){
			posNumber = lvlData.SADLevelPosition;
			currentStartPos = SADstartingPos[posNumber];
			player.transform.position =  currentStartPos.transform.position;
			player.transform.eulerAngles = currentStartPos.transform.eulerAngles;

		}else if(LMC.currentLevelData.missionType == LevelData.MissionType.PointAtoB){
			posNumber = lvlData.PABLevelPosition;
			currentStartPos = PABstartingPos[posNumber];
			player.transform.position =  currentStartPos.transform.position;
			player.transform.eulerAngles = currentStartPos.transform.eulerAngles;
		}

	}

	public void startMovement(){
		player.directStart (currentStartPos.transform.position);
	}

	private Transform currentStartPos;

	// Update is called once per frame
	void Update () {
	
	}

	public void OnLevelComplete()
	{
		player.hideGuns ();
		// The selected level is saved as the player's level, which LevelSelection reads to decide
		// which button to enable.
		PreferenceManager.setLevelNumber (Constants.Selected_Level);
		hud.lvlComplete (false);
	}

	public void onContinuePressed() {
        Constants.reset();
        // Hides the start point used for this level after the shared constants are reset.
        currentStartPos.gameObject.SetActive(false);
	}
}

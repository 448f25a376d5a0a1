/*
 * Starts a level from the level-select screen: it spends energy, marks gameplay in escape mode,
 * sets the spawn manager's scene name as the target and opens the loading scene.
 */
using UnityEngine;
using UnityEngine.Events;

public class LevelPlayScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void OnLevelPlay(){
		EnergyManager.UseEnergy ();
		SwitchScreenScript.Target = "Level" + Constants.Selected_Level;
		Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
		Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;

		// This replaces the Target set two lines above, so LoadingScene receives
		// SceneSpawnManager's name for the selected level.
		SwitchScreenScript.Target = FindObjectOfType<SceneSpawnManager>().getSceneName(Constants.Selected_Level);
		Application.LoadLevel("LoadingScene");

	}
}

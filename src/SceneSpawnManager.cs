using UnityEngine;

public class SceneSpawnManager : MonoBehaviour {

	public enum SceneNames {
		DormeEscape,
		GhostTownEscape,
		IslandSurvivalEscape
	}

	// An escape level is played in the scene its level definition names.
	public string getSceneName(int level)
	{
		StickManSpawnDef def = (StickManSpawnDef)Resources.Load("LevelDetails_EscapePlan/Lvl" + level, typeof(StickManSpawnDef));
		return def.SceneName.ToString();
	}
}

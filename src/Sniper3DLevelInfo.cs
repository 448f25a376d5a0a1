/*
 * Serializable episode: a name, an unlock threshold defaulting to 10, and its level records.
 */
using UnityEngine;
using System;

[Serializable]
public class Sniper3DLevelInfo {


	
	public string EpisodeName;
	public int LevelToUnlockEpisode = 10;
	public Sniper3DLevelData[] _LevelData;

}

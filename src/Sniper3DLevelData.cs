/*
 * Serializable record for one level: briefing texts, cash and energy costs, recommended gun id,
 * minimum XP and level number. IsLocked and IsSelected are properties, so Unity's serializer does
 * not store them.
 */
using System;

[Serializable]
public class Sniper3DLevelData {


	
	public string Title;
	public string Message1;
	public string Objective;
	public string Target;
	public string Intel;
	public string Message2;
	public string WinCaseMessage;
	public string FailCaseMessage;
    public int CashCost;

	public int EnergyCost;
	
	public int RecommendedGunId;
	public int MinimumXP;
	public int LevelNumber;
	public bool IsLocked { get; set; }
	public bool IsSelected { get; set; }




	
}

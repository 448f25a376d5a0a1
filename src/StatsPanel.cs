/*
 * Forwards refresh calls to every TankUpgradesFillerBar in attributeStatsFiller. Start reloads
 * their ranges, and the overloads refresh from the saved gun or from a given tank index.
 */
using UnityEngine;

public class StatsPanel : MonoBehaviour {

	public TankUpgradesFillerBar[] attributeStatsFiller;
	// Use this for initialization
	void Start () 
	{
		foreach (TankUpgradesFillerBar bar in attributeStatsFiller) {
						bar.loadValues ();
				}
	}

	public void updateFillerScales()
	{
		foreach (TankUpgradesFillerBar bar in attributeStatsFiller) {
			bar.updateBar();
		}
	}
	
	public void updateFillerScales(int selectedTank)
	{
		foreach (TankUpgradesFillerBar bar in attributeStatsFiller) {
			bar.updateBar(selectedTank);
		}
	}
	
	public void upgradeAttributeSelectionChanged(STATCONSTANTS.TANK_UPGRADES selectedAttribute)
	{
		
	}
	
	
}

/*
 * Fills a FillerBar with one tank attribute's range from the STATCONSTANTS arrays, indexed by
 * tank. loadValues picks min and max for the attribute; with an explicit tank it also sets
 * stepCount to one ninth of the range. updateBar reloads them, then lets the base class read the
 * shown value from valueText. BARREL uses the inverted base overload and the other attributes the
 * normal one. UpgradeNextValueBar previews the value one step further.
 */
using UnityEngine;

public class TankUpgradesFillerBar : FillerBar {

	public STATCONSTANTS.TANK_UPGRADES attribute;
	private int selectedGun;

	public GameObject UpgradeNextValueBar ;

	/// <summary>
	/// One upgrade step, set only by loadValues(int); for example, min 10 and max 100 give 10.
	/// </summary>
	private float stepCount;
	
	// Use this for initialization
	void Awake ()
	{
		// Loading in Awake gives min and max before StatsPanel's Start or any updateBar call.
		loadValues ();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}


	/// <summary>
	/// These methods hide the base updateBar overloads rather than override them, so the reload
	/// only runs through a TankUpgradesFillerBar reference.
	/// </summary>
	public void updateBar()
	{
		loadValues ();
		if (attribute == STATCONSTANTS.TANK_UPGRADES.BARREL) {
						base.updateBar (true);
				} else {
			base.updateBar();

		}
	}

	public void updateBar(int selectedTank)
	{
		loadValues (selectedTank);

		if (attribute == STATCONSTANTS.TANK_UPGRADES.BARREL) {
						base.updateBar (true);

			if(UpgradeNextValueBar != null)
			{
				// BARREL previews one step down and is drawn inverted: min 0, max 90, value 30,
				// step 10 gives 20/90 ≈ 0.22, so the scale is about 0.78.
				float diff = (value - stepCount - min) / (max - min);
				if (diff > 1)
					diff = 1;			
				if (diff < 0)
					diff = 0;

				UpgradeNextValueBar.transform.localScale = new Vector3 (1 - diff, transform.localScale.y, transform.localScale.z);
			}
				} else {
			base.updateBar();
			
			if(UpgradeNextValueBar != null)
			{
				// Other attributes preview one step up: with the same numbers, 40/90 ≈ 0.44.
				float diff = (value + stepCount - min) / (max - min);
				if (diff > 1)
					diff = 1;			
				if (diff < 0)
					diff = 0;
				
				UpgradeNextValueBar.transform.localScale = new Vector3 ( diff, transform.localScale.y, transform.localScale.z);
			}			
		}
	}

	public void loadValues(int selectedTank)
	{
		// An attribute not listed here leaves min, max and stepCount as they were.
		switch (attribute) {
		
		case STATCONSTANTS.TANK_UPGRADES.TURRET:
			min = STATCONSTANTS.GunMinDamage[selectedTank];
			max=STATCONSTANTS.GunMaxDamage[selectedTank];
			stepCount=StepCountDamage(selectedTank);
			break;
		case STATCONSTANTS.TANK_UPGRADES.BARREL:
			min = STATCONSTANTS.GunMinBarrel[selectedTank];
			max=STATCONSTANTS.GunMaxBarrel[selectedTank];
			stepCount=StepCountZoom(selectedTank);
			break;
		case STATCONSTANTS.TANK_UPGRADES.ARMOR:
			min = STATCONSTANTS.GunMinArmor[selectedTank];
			max=STATCONSTANTS.GunMaxArmor[selectedTank];
			stepCount=StepCountStability(selectedTank);
			break;
		case STATCONSTANTS.TANK_UPGRADES.ENGINE:
			min = STATCONSTANTS.GunMinEngine[selectedTank];
			max=STATCONSTANTS.GunMaxEngine[selectedTank];
			stepCount=StepCountClipSize(selectedTank);
			break;
		default:
			break;
		}
	}

	public void loadValues()
	{
	

		// Saved gun numbers start at 1, so one is subtracted to index the zero-based STATCONSTANTS
		// arrays.
		int selectedTank = PreferenceManager.getSelectedGun() - 1;
		
		switch (attribute) {
			
		case STATCONSTANTS.TANK_UPGRADES.TURRET:
			min = STATCONSTANTS.GunMinDamage[selectedTank];
			max=STATCONSTANTS.GunMaxDamage[selectedTank];
			break;
		case STATCONSTANTS.TANK_UPGRADES.BARREL:
			min = STATCONSTANTS.GunMinBarrel[selectedTank];
			max=STATCONSTANTS.GunMaxBarrel[selectedTank];
			break;
		case STATCONSTANTS.TANK_UPGRADES.ARMOR:
			min = STATCONSTANTS.GunMinArmor[selectedTank];
			max=STATCONSTANTS.GunMaxArmor[selectedTank];
			break;
		case STATCONSTANTS.TANK_UPGRADES.ENGINE:
			min = STATCONSTANTS.GunMinEngine[selectedTank];
			max=STATCONSTANTS.GunMaxEngine[selectedTank];
			break;
		default:
			break;
		}
	}


	/// <summary>
	/// Each StepCount helper splits an attribute's range into nine steps.
	/// </summary>
	float StepCountDamage(int index)
	{
		return (STATCONSTANTS.GunMaxDamage [index] - STATCONSTANTS.GunMinDamage [index])/9;
	}
	
	float StepCountStability(int index)
	{
		return (STATCONSTANTS.GunMaxArmor [index] - STATCONSTANTS.GunMinArmor [index])/9f;
	}
	
	
	float StepCountZoom(int index)
	{
		return (STATCONSTANTS.GunMaxBarrel [index] - STATCONSTANTS.GunMinBarrel [index])/9f;
	}

	float StepCountClipSize(int index)
	{
		return (STATCONSTANTS.GunMaxEngine [index] - STATCONSTANTS.GunMinEngine [index])/9f;
	}
	
}

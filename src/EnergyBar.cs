using UnityEngine;

public class EnergyBar : FillerBar {
	public MainMenu menu; 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Constants.isInappPurchased == true) 
		{
			Constants.isInappPurchased=false;
			updateBar (EnergyManager.EnergyValue);
			menu.OnEnergyRefillCanceled();

		}
	}

	void OnEnable()
	{
		EnergyManager.onEnergyUpdate += updateEnergy;
		updateBar (EnergyManager.EnergyValue);

		
	}
	// onEnergyUpdate gives the energy as a fraction of the full bar
	void updateEnergy(float percentage)
	{
		updateBar (percentage * EnergyManager.EnergyValueMax);
	}
	void OnDisable()
	{
		EnergyManager.onEnergyUpdate -= updateEnergy;

	}
}

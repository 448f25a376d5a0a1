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
			EnergyManager.onEnergyUpdate += updateBar;
			updateBar (EnergyManager.EnergyValue);
			menu.OnEnergyRefillCanceled();

		}
	}

	void OnEnable()
	{
		EnergyManager.onEnergyUpdate += updateBar;
		updateBar (EnergyManager.EnergyValue);

		
	}
	void OnDisable()
	{
		EnergyManager.onEnergyUpdate -= updateBar;

	}
}

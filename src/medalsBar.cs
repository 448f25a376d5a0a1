using UnityEngine;

public class medalsBar : FillerBar {

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnEnable()
	{
		float cash = PreferenceManager.getPlayerCash ();
		updateBar (cash);
	}
	void OnDisable(){
	}
}

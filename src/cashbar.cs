/*
 * A filler bar that reads the saved coin total and redraws itself with it each time it becomes
 * active.
 */
using UnityEngine;

public class cashbar : FillerBar {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable()
    {
        // Because this is read on every enable, the bar shows coins changed while it was hidden.
        float cash = PreferenceManager.getPlayerCoins();
        Debug.Log("dev--OnEnable--Coins");

        updateBar(cash);
    }

    void OnDisable()
    {
        
    }
}

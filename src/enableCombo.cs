/*
 * Shows weapon buttons once the stored escape level reaches the threshold for each button, but
 * never on selected level 1.
 */
using UnityEngine;

public class enableCombo : MonoBehaviour {

	public GameObject ComboButton;
	public GameObject FireExtingusherButton;
	public GameObject HammerButton;
	public  int comboLevel;
	public int FireExtingusherLevel;
	public int HammerLevel;
	public AttackAnimationEventReciever attack_event;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	private void EnableCombo()
	{
		if (PreferenceManager.getEscapeLevel () >= FireExtingusherLevel && Constants.Selected_Level!=1) {
			FireExtingusherButton.SetActive (true);
			attack_event.FireExtingusher.SetActive (true);

		}
		if (PreferenceManager.getEscapeLevel () >= HammerLevel && Constants.Selected_Level!=1) {
			HammerButton.SetActive (true);
			// When both thresholds are met, the hammer check runs second and hides the
			// extinguisher object the first check just showed, so only the hammer stays active.
			attack_event.FireExtingusher.SetActive (false);
			attack_event.Hammer.SetActive (true);
		}
		if (PreferenceManager.getEscapeLevel () >= comboLevel && Constants.Selected_Level!=1) {
		}


	} 


}

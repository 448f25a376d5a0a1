/*
 * A pickup that credits its value to the HUD as cash, health or time when giveBonus reaches it
 * through SendMessage, then destroys itself. The HUD is found at Start.
 */
using UnityEngine;

public class Bonus : MonoBehaviour {

	public enum BonusType {TIME, HEALTH, CASH, NONE};
	public BonusType bonusType;

	private HudScript hud;
	public int value = 0;
	private bool isBonusAwarded = false;

	// Use this for initialization
	void Start () {
	
		hud = GameObject.FindObjectOfType<HudScript> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}





	private void giveBonus()
	{
		// This flag is set on every call, even when the bonus was already awarded.
		Constants.gotGift = true;
		// The guard stops a second award if giveBonus arrives again before the object is
		// destroyed. NONE awards nothing, but the object is still destroyed.
		if(!isBonusAwarded)
		switch (bonusType)
		{
		
		
			case BonusType.CASH:

				hud.onCashPicked(value);
			
			break;
			
			case BonusType.HEALTH:
			hud.onHealthPicked(value);
			
			break;
			
			case BonusType.TIME:
			hud.onTimePicked(value);
			
			break;														
		
		}	
		isBonusAwarded =true;
		Destroy(this.gameObject);
	}
	
}

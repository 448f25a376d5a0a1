/*
 * Shows an upgrade suggestion and reports the player's answer. Show picks the text from the
 * upgrade id and cash state, stores the callback, and slides the popup to position 0. OK or No
 * passes true or false to that callback, then slides the popup to position 1. Show must run before
 * either button handler, since the callback is set only there.
 */
using UnityEngine;

public class UpgradeSuggestionPopupHandler : MonoBehaviour
{
	private const string 	ARMOR_UPGRADE_MSG_CASH_NOT_AVAILABLE		=	@"You seem to be taking a lot of damage, a cheap
upgrade to armor will make your ship more
survivable.";

	private const string 	ARMOR_UPGRADE_MSG_CASH_AVAILABLE			=	@"You have more than enough cash to upgrade your
armor, upgrade now to make it easier to survive
the battles.";

	private const string 	DAMAGE_UPGRADE_MSG_CASH_AVAILABLE			=	@"Commander may I give a suggestion? Why not use
your saved up cash to increase your damage.";

	private const string 	DAMAGE_UPGRADE_MSG_CASH_NOT_AVAILABLE		=	@"Commander may I suggest a damage upgrade so
 your turrets can deal more damage.";

	private const string 	SPEED_UPGRADE_MSG							=	@"Added maneuverability never hurts, upgrade your
speed to travels distances faster.";

	private const string 	RELOAD_UPGRADE_MSG							=	@"Your ship is a sitting duck while its relaoding.
Upgrade your reloading system to reduce
reloading time.";

	public TextMesh message;
	System.Action<bool> onUserChoice;

	public void Show(int upgradeID,bool hasCash,System.Action<bool> onFinish)
	{
		onUserChoice = onFinish;
		// Ids 0 and 1 choose the text by hasCash, while 2 and 3 ignore it. Any other id leaves the
		// previous text in place.
		switch(upgradeID)
		{
		case 0:
			if(hasCash)
				message.text = DAMAGE_UPGRADE_MSG_CASH_AVAILABLE;
			else
				message.text = DAMAGE_UPGRADE_MSG_CASH_NOT_AVAILABLE;
			break;
		case 1:
			if(hasCash)
				message.text = ARMOR_UPGRADE_MSG_CASH_AVAILABLE;
			else
				message.text = ARMOR_UPGRADE_MSG_CASH_NOT_AVAILABLE;
			break;
		case 2:
			message.text = SPEED_UPGRADE_MSG;
			break;
		case 3:
			message.text = RELOAD_UPGRADE_MSG;
			break;
		}
		// Position 0 of the tween array is the on-screen spot.
		GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0);
	}

	void OnOKPressed()
	{
		// Reports acceptance before hiding, so the callback runs while the popup is still in
		// place.
		onUserChoice(true );
		Hide();
	}
	void OnNoPressed()
	{
		onUserChoice(false);
		Hide();
	}
	void Hide()
	{
		// Position 1 moves the popup off screen.
		GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1);

	}
}

/*
 * Handles the three buttons of the rate prompt. Each button plays a click and slides the panel to
 * position 1. Yes and Don't Show also set HasRatedUs; Yes first opens the store page.
 */
using UnityEngine;

public class RateUsScript : MonoBehaviour 
{
	public AnimateTweenUsingPositionArray self;
	public void OnYes()
	{
		SingeltonBase<MainMenuManager>.Instance.playClickSound ();
		Application.OpenURL("market://details?id=com.example.game");
		PreferenceManager.HasRatedUs = true;
		
		self.MoveToPostion(1,false,0);
	}
	
	public void OnMayBe()
	{
		SingeltonBase<MainMenuManager>.Instance.playClickSound ();
		self.MoveToPostion(1,false,0);
	}
	
	public void OnDontShow()
	{
		SingeltonBase<MainMenuManager>.Instance.playClickSound ();
		PreferenceManager.HasRatedUs = true;
		self.MoveToPostion(1,false,0);
	}
}

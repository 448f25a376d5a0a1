/*
 * Drives the energy refill popup through the MainMenuManager singleton. It shows the minutes until
 * more energy and the refill button, sends refill presses to the in-app offer, and on cancel
 * restores whichever menu panels the popup covered.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetMoreEnergyScript : MonoBehaviour {

	public AudioSource energyRefillSound;
	public IAPScreenManager inapp;
	public Text energyTime;
	public Text energyFillText;

	public GameObject energyFillButton;

	public bool canRefill= false;

	void Start()
	{
		// Registers this popup's tween with the menu only if none is set, so the first instance
		// wins.
		if (SingeltonBase<MainMenuManager>.Instance.Energy == null)
		{
			SingeltonBase<MainMenuManager>.Instance.Energy = gameObject.GetComponent<AnimateTweenUsingPositionArray>();
		}
	}

	public void UpdateEnergyStats()
	{
		Debug.Log("!! GetMoreEnergyScript UpdateEnergyStats =========");
		// Rounds up to whole minutes by truncating and adding one: 125 s gives 3, and 0 s still
		// shows 1.
		int energyTimeMinutes = (int)(EnergyManager.RemainingSeconds/60f) +1;
		energyTime.text = energyTimeMinutes.ToString();

		// The button shows only below 10 energy. At exactly 10 the timer is blanked and a
		// full-energy message is shown.
		energyFillButton.SetActive( EnergyManager.EnergyValue < 10f);

		if(EnergyManager.EnergyValue == 10f)
		{
			energyFillText.text= "你现在精力充沛";
			energyTime.text=" ";
		}
	}

	void Update() {
	
	}

	public void OnCancel()
	{
		// Returns to the level screen panels if play was pressed, otherwise to the main menu bar
		// with an ad. Both paths then refresh and show the top bar.
		if(SingeltonBase<MainMenuManager>.Instance.isPlayButtonPressed)
		{
			SingeltonBase<MainMenuManager>.Instance.BackButton.InAnimation();
			SingeltonBase<MainMenuManager>.Instance.LevelsEpisode.InAnimation();
			SingeltonBase<MainMenuManager>.Instance.LevelScreenBottomBar.InAnimation();
		}
		else
		{
			SingeltonBase<MainMenuManager>.Instance.MainMenuBottomBar.InAnimation();
			//showTapdaq ad
			SingeltonBase<MainMenuManager>.Instance.showTapdaqAd();
		}
		SingeltonBase<MainMenuManager>.Instance.TopBar.gameObject.GetComponent<TopBarScript>().setEnergyBar();
		SingeltonBase<MainMenuManager>.Instance.TopBar.InAnimation();
		SingeltonBase<MainMenuManager>.Instance.OnBackButtonPressed();
		SingeltonBase<MainMenuManager>.Instance.playClickSound();
	}

	public void OnEnergyRefillPressed()
	{
		// Below full energy the refill offer opens; at full energy the button just closes the
		// popup.
		if(EnergyManager.EnergyPercentage <1)
		{
			inapp.Offer1Selected();
			SingeltonBase<MainMenuManager>.Instance.playClickSound();
		}
		else
			OnCancel();
	}
}

/*
 * Holds the handlers for the fire, guided-fire, reset and zoom buttons. Firing tells every object
 * tagged PlayerTank to launch a rocket through its ShipController, and a click on this object
 * pauses the game through the HUD camera. Each fire method locks its own flag and zeroes its timer
 * and the reload bar.
 */
using UnityEngine;
using UpdateControls;

public class tempEvent : MonoBehaviour 
{
	[SerializeField] private UISprite reloadBar;
	/// <summary>
	/// Starts with an empty delegate, so it can be raised without a null check even when nothing
	/// subscribes.
	/// </summary>
	public static event System.Action OnGuidedFire = delegate {};	//stuff subscribed to this event gets called in the game

	public float rateOfFire = 3.0f;
	private float reloadTime = 3.0f;	
	private float reloadTimeGuided= 10.0f;
	private bool canFire = true;
	private bool canFireGuided = true;
	
	void OnClick()
	{
		// Needs an active object named HUDCamera; SendMessage with no options logs an error if
		// nothing handles OnPausePressed.
		GameObject.Find("HUDCamera").SendMessage("OnPausePressed");
	}
	
	
	public void fireButton()
	{
		if(!canFire)		//don't do anything if we have fired too recently
			return;
		
		canFire = false;
		reloadTime = 0.0f; 
		reloadBar.fillAmount = 0.0f;
		// Every tagged object must carry a ShipController, because GetComponent otherwise returns
		// null and the call throws.
		GameObject[] playerTanks = GameObject.FindGameObjectsWithTag("PlayerTank");
		foreach(GameObject playerTank in playerTanks)
		{
			playerTank.GetComponent<ShipController>().fireRocket();			
		}
		
	}
	
	
	public void fireGuidedButton()
	{
		if(!canFireGuided)		//don't do anything if we have fired too recently
			return;
		
		canFireGuided = false;
		reloadTimeGuided = 0.0f; 
		reloadBar.fillAmount = 0.0f;
		GameObject[] playerTanks = GameObject.FindGameObjectsWithTag("PlayerTank");
		foreach(GameObject playerTank in playerTanks)
		{
			playerTank.GetComponent<ShipController>().fireGuidedRocket();			
		}
		OnGuidedFire();
	}
	
	void Update () 
	{
		reloadTime += Time.deltaTime;
		reloadTimeGuided += Time.deltaTime;
		reloadBar.fillAmount = Mathf.Clamp01(reloadTime / rateOfFire);
		canFire = canFire || reloadTime >= rateOfFire;
		canFireGuided = canFireGuided || reloadTimeGuided >= 10.0f;
	}
	
	public void reset()
	{
		// The named scene must be in the build settings for the load to succeed.
		Application.LoadLevel("GhostTownEscape");	
	}
	
	public void zoom()
	{
		GameObject.FindGameObjectWithTag("cameraholder").GetComponent<CameraEffects>().changeZoom();
	}
}

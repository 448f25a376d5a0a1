/*
 * Handles the player's bonus pickups. A trigger contact with a Bonus object calls giveCash.
 * giveCash plays the collect sound and pulses the cash panel. It then awards the bonus through the
 * coin's own giveBonus, or through the HUD for values passed in directly. It also refills energy
 * from the object and floats a "+" text toward energyTarget. When that tween completes,
 * HideCashTextStopTweet hides the text and resets it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class BonusPickup : MonoBehaviour {


	public AudioClip CollectSound;
	public HealthController playerHealth;
	public Image healthBar;
	public Text energyAdded;
	public GameObject energyTarget;
	public float upTime = 60;
	public HudScript hud;
	public GameObject cashPanel;

	private bool Temp_Lock = false;
	private  float heightOff, widthOff;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// The object must carry a FruitEnergy component. For example, health 90 with energyValue 25
	/// gives 115, which is clamped to 100. A bar at 0.9 becomes 1.15, which is clamped to 1.
	/// </summary>
	public void RefillEnergy(GameObject meat)
	{
		float energyValue = meat.GetComponent<FruitEnergy>().energyValue;
		playerHealth.health += energyValue;
		healthBar.fillAmount += (energyValue / 100);
		
		if (playerHealth.health > 100)
			playerHealth.health = 100;
		
		if(healthBar.fillAmount > 1)
		healthBar.fillAmount = 1;	
	}
	

	/// <summary>
	/// For coins, the value is read after giveBonus has run. This works because Unity defers
	/// Destroy until the end of the frame, so the Bonus component can still be read.
	/// </summary>
	public void giveCash(GameObject hit, int val = 0, bool isValueFromCoin = true)
	{
		playSound(CollectSound);
	
		StartCoroutine (CashPanelScaleUpDown ());

		if (isValueFromCoin) 
		{
			hit.transform.SendMessage ("giveBonus", SendMessageOptions.DontRequireReceiver);
			val = hit.transform.GetComponent<Bonus> ().value;
		} 
		else 
		{
			hud.onCashPicked (val);
		}
		RefillEnergy (hit.gameObject);
		// Only one pop-up runs at a time. Pickups made while it is still flying show no text.
		if (!energyAdded.gameObject.activeSelf)
		{
		
			energyAdded.gameObject.SetActive (true);

			energyAdded.text = val + " +";
		
			// The tween takes upTime seconds (60 by default). It then calls HideCashTextStopTweet
			// on this object.
			iTween.MoveTo (energyAdded.gameObject, 
			               iTween.Hash ("position", energyTarget.transform.localPosition, "time", upTime, "oncomplete", "HideCashTextStopTweet", "oncompletetarget", this.gameObject));


		}
	}
	void FixedUpdate()
	{
		if (Temp_Lock) {

			Vector3 energyAdd = energyTarget.transform.position + 
				new Vector3(10f,12f,5f);
			
			float heightPer = Screen.height;
			float widthPer = Screen.width;
	
			heightOff = heightPer * 0.66f;
			widthOff = widthPer * 0.66f;
			Vector3 target = Camera.main.ScreenToWorldPoint(energyAdd); 
			Vector3 target1 = target + new Vector3(heightOff,widthOff,0);

			energyAdded.transform.position = Vector3.MoveTowards(energyAdded.transform.position,  target1, upTime);
		}

	}
	void OnTriggerEnter(Collider hit)
	{
		if(hit.transform.GetComponent<Bonus>() != null)
		{		
			giveCash(hit.gameObject, 0, isValueFromCoin: true);								
		}
	}

	/// <summary>
	/// Puts the text back at its resting local position so that the next pickup starts from the
	/// same place.
	/// </summary>
	void HideCashTextStopTweet()
	{
		iTween.Stop(energyAdded.gameObject);
		energyAdded.gameObject.SetActive(false);
		energyAdded.gameObject.transform.localPosition = new Vector3(0, -36.8f, 0);
		energyAdded.gameObject.SetActive(false);
		Temp_Lock = false;
	}

	/// <summary>
	/// Pulses the panel's scale, for example 1 to 1.2 and back to 1, at 0.1 s steps. An overlapping
	/// pulse can reach 1.4, but the final step always forces the scale to 1.
	/// </summary>
	IEnumerator CashPanelScaleUpDown()
	{

		
		Vector3 wantedScale = cashPanel.gameObject.transform.localScale;		
		wantedScale.x += 0.2f;
		wantedScale.y += 0.2f;
		wantedScale.z += 0.2f;		
		cashPanel.gameObject.transform.localScale = wantedScale;		
		yield return new WaitForSeconds (0.1f);		
		wantedScale.x -= 0.2f;
		wantedScale.y -= 0.2f;
		wantedScale.z -= 0.2f;
		cashPanel.gameObject.transform.localScale = wantedScale;
		yield return new WaitForSeconds (0.1f);
		wantedScale.x = 1;
		wantedScale.y = 1;
		wantedScale.z = 1;
		cashPanel.gameObject.transform.localScale = wantedScale;
	}
	/// <summary>
	/// Uses this object's own AudioSource and skips a null clip.
	/// </summary>
	private void playSound(AudioClip sound)
	{
		if (sound != null) 
		{
			gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
		}
	}

}

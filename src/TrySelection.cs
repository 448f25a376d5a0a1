/*
 * Switches a tool-selection panel. Each handler turns on entries of Buttons and Weapons by fixed
 * index, and some also slide Pointer to a new local x with LeanTween over one second. The indexes
 * used reach 6 in Buttons, 3 in Weapons and 2 in Weaponicons, so those arrays need at least 7, 4
 * and 3 entries.
 */
using UnityEngine;

public class TrySelection : MonoBehaviour {

	public GameObject[] Buttons;

	public GameObject[] Weapons;

	public GameObject[] Weaponicons;

	public StickManEscape player;

	/// <summary>
	/// OnRodSelection sets this and nothing here clears it, so every later OnAttackSelection shows
	/// Weapons[2] again.
	/// </summary>
	private bool hasRod;

	public GameObject Pointer;//168 106 38.4
	
	// Use this for initialization
	void Start ()
	{
		OnAttackSelection ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void DisableAllButtons()
	{
		for (int i = 0; i < Buttons.Length; i++) 
		{
			Buttons[i].SetActive(false);
		}
	}

	private void DisableAllWeapons()
	{
		for (int i = 0; i < Weapons.Length; i++) 
		{
			Weapons[i].SetActive(false);
		}
	}

	public void OnAttackSelection()
	{
		DisableAllButtons ();
		Buttons [0].SetActive (true);
		DisableAllWeapons ();
		if (hasRod) 
		{
			Weapons [2].SetActive (true);
		}	
		LeanTween.moveLocalX (Pointer, 168, 1.0f);
	}

	public void OnKeySelection()
	{
		// Unlike the attack, push, pull and rod handlers, this does not hide the other buttons
		// first, so it adds to whatever is already showing.
		Buttons [0].SetActive (true);
		DisableAllWeapons ();
	}

	private void OnPushSelection()
	{
		DisableAllButtons ();
		Buttons [2].SetActive (true);
		DisableAllWeapons ();
		LeanTween.moveLocalX (Pointer, 38.4f, 1.0f);
	}

	private void OnPullSelection()
	{
		DisableAllButtons ();
		Buttons [1].SetActive (true);
		DisableAllWeapons ();
		LeanTween.moveLocalX (Pointer, 106, 1.0f);
	}

	public void OnHammerSelection()
	{
		Buttons[1].SetActive(true);
		Weapons[0].SetActive(true);
	}

	public void OnFileSelection()
	{
		Buttons [5].SetActive (true);
		DisableAllWeapons ();
		Weapons[1].SetActive(true);
		player.EquipedText.text = "You can cut the fence \n with the cutter";
	}

	public void OnRodSelection()
	{
		hasRod = true;
		DisableAllButtons ();
		Buttons [4].SetActive (true);
		DisableAllWeapons ();
		Weapons [2].SetActive (true);
		Weaponicons [2].SetActive (true);
		LeanTween.moveLocalX (Pointer, 172.34f, 1.0f);

	}

	public void OnWrenchSelection()
	{
		Buttons [6].SetActive (true);
		DisableAllWeapons ();
		Weapons[3].SetActive(true);
	}

}

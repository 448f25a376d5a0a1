/*
 * Holds a shooter's fire settings and muzzle flash. fireRoutine waits fireRate seconds per pass
 * until the player is dead. animateMuzzle shows the muzzle at its saved scale, shrinks it to zero
 * over one second, then hides it.
 */
using UnityEngine;
using System.Collections;

public class ShipFireScript : MonoBehaviour {
	public GameObject Muzzle;
	public float fireRate;
	public int damage;
	public AudioSource fireSound;
	PlayerScript_old player;
	Vector3 MuzzleScale;
	void Awake()
	{
		player = Methods.getPlayer().GetComponent<PlayerScript_old>();
		MuzzleScale = Muzzle.transform.localScale;
	}
	public void startFiring()
	{
		// Started by name so stopFiring can stop it with StopCoroutine by the same name.
		StartCoroutine("fireRoutine");
	}
	public void stopFiring()
	{
		StopCoroutine("fireRoutine");
	}
	
	IEnumerator fireRoutine()
	{
		while(!player.isPlayerDead())
		{
			yield return new WaitForSeconds(fireRate);
		}
	}
	
	void animateMuzzle()
	{
		Muzzle.SetActive(true);
		Muzzle.transform.localScale = MuzzleScale;
		LeanTween.scale(Muzzle, Vector3.zero, 1.0f).setOnComplete(onMuzzleComplete);
	}
	void onMuzzleComplete()
	{
		Muzzle.SetActive(false);
	}
}

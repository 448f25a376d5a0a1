/*
 * Plays or stops one of six assigned AudioSources chosen by the Sound enum. Play does nothing when
 * PreferenceManager.getSoundStatus() is false. Any exception, such as one from an unassigned
 * source, is caught and its message logged.
 */
using UnityEngine;
using System.Collections;
using System;

public class Tank3DSoundManager : MonoBehaviour {

	public AudioSource TurretFire;
	public AudioSource TankFire;
	public AudioSource HitExplosion;
	public AudioSource Garage;
	public AudioSource TankMove;
	public AudioSource Purchase;
	private float MoveVolume = 0.6f;

	public enum Sound{
		TurretFire,TankFire,HitExplosion,Garage,TankMove,Purchase
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}

	public void Play(Sound sound)
	{
		if (!PreferenceManager.getSoundStatus ())
			return;
		try{
			if (sound == Sound.TurretFire) {
				TurretFire.PlayOneShot (TurretFire.clip);
			}

			if (sound == Sound.TankFire) {
				TankFire.PlayOneShot (TankFire.clip);
			}

			if (sound == Sound.HitExplosion) {
				HitExplosion.PlayOneShot (HitExplosion.clip);
			}

			if (sound == Sound.Garage) {
				// The garage sound plays twice: 0.5 seconds after the call, then 3 seconds later.
				StartCoroutine (DelayedPlay (Garage, 0.5f,3));
			}
		
			if (sound == Sound.TankMove) {
				// The isPlaying check keeps repeated Play calls, such as the per-frame calls from
				// SingleJoyStickController, from restarting the engine loop.
				if(!TankMove.isPlaying)
				TankMove.Play ();
			}

			if (sound == Sound.Purchase) {
				Purchase.PlayOneShot (Purchase.clip);
			}
		}catch(Exception e){
			Debug.Log(e.Message);
		}
	}


	/// <summary>
	/// Each delay is in seconds, and both plays use the source's own clip.
	/// </summary>
	IEnumerator DelayedPlay(AudioSource source, float firstDelay, float secondDelay)
	{
		yield return new WaitForSeconds(firstDelay);
		source.PlayOneShot (source.clip);
		yield return new WaitForSeconds (secondDelay);
		source.PlayOneShot(source.clip);
	}

	public void Stop(Sound sound)
	{

		
			try {
				if (sound == Sound.TurretFire) {
					TurretFire.Stop ();
				}
			
				if (sound == Sound.TankFire) {
					TankFire.Stop ();
				}
			
				if (sound == Sound.HitExplosion) {
					HitExplosion.Stop ();
				}
			
				if (sound == Sound.Garage) {
					Garage.Stop ();
				}
			
				if (sound == Sound.TankMove) {
					TankMove.Stop ();
				}
			} catch (Exception e) {
				Debug.Log (e.Message);
			}
		
	}
}

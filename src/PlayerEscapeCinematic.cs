/*
 * Cinematic version of the player's trigger handling. Start sets Constants.IsFromCinematics.
 * Touching a CCTV light plays alarmSound, starts the 7-second alarm window if none is running, and
 * sets every enemy's runThreshold to 50 and weapon hitDamage to 20.
 */
using UnityEngine;
using System.Collections;

public class PlayerEscapeCinematic : MonoBehaviour {
	public AudioClip alarm2;
	public AudioClip alarmSound;
	bool isAlarmSoundPlaying = false;
	bool firsttime = true;
	
	
	// Use this for initialization
	void Start () {
		Constants.IsFromCinematics = true;		
	}
	
	void playSound(AudioClip sound){
		if(sound!=null)
			this.gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider collision){
				
		if(collision.gameObject.tag.Equals("CCTVLight")){
				
			// Plays alarmSound right away; the coroutine adds alarm2.
			this.gameObject.GetComponent<AudioSource>().PlayOneShot(alarmSound);
			if(!isAlarmSoundPlaying)
				StartCoroutine(playSoundForAlarm());
			
			// Set all enemy to chase
			GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
			
			if(enemies!=null && enemies.Length>0){
				for(int i=0; i<enemies.Length; i++){
					enemies[i].GetComponent<AIController>().runThreshold = 50;
					enemies[i].GetComponent<AttackAnimationEventReciever>().weapon.hitDamage = 20;
				}
			}
		}
	}
	
	IEnumerator playSoundForAlarm(){
		// Plays alarm2 and marks the window as running only when alarmSound is set; the flag
		// clears after 7 seconds.
		if(alarmSound!=null){
			this.gameObject.GetComponent<AudioSource>().PlayOneShot(alarm2);
			isAlarmSoundPlaying = true;
		}
		
		yield return new WaitForSeconds(7.0f);
		
		isAlarmSoundPlaying = false;
	}
}

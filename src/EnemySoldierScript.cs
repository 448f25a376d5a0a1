/*
 * Soldier enemy on EnemyScript_old that adds sound, gun recoil and animation. Spawning stops any
 * fire sound and re-enables HeadArea before onSpawn. Starting fire silences footsteps and records
 * the gun's scale. Each shot squashes the gun and tweens it back over 0.3 seconds.
 */
using UnityEngine;


public class EnemySoldierScript : EnemyScript_old {
	public GameObject gunObject;
	private Vector3 baseGunScale;
	public AudioSource fireSound;
	public AudioSource stepsSound;
	public GameObject HeadArea;
	
	
	public void playStepSound()
	{
		Methods.playSound(stepsSound);
	}
	
	
	public void onSoldierSpawnSAD(EnemyDO pData)
	{
		fireSound.Stop();
		HeadArea.SetActive (true);
		onSpawn (pData, null);
	}
	
	public void onSoldierSpawnPAB(EnemyDO pData, Transform exitTransform)
	{
		fireSound.Stop();
		HeadArea.SetActive (true);
		onSpawn (pData, exitTransform);
	}

	public override void OnStartingFire() {
		stepsSound.Stop ();
		// Captured once when firing starts, so every shot's recoil returns the gun to this rest
		// scale.
		baseGunScale = gunObject.transform.localScale;
		if (animScript != null) {
			animScript.playAnim (ANIMSTATES.Infantry.FIRE);
		}
	}	
	public override void OnGunFired() {
		base.OnGunFired();
		Methods.playSound(fireSound);
		// Recoil makes the gun 0.7 times as wide and 1.3 times as tall before the tween restores
		// it.
		gunObject.transform.localScale = new Vector3(baseGunScale.x * 0.7f, baseGunScale.y * 1.3f, baseGunScale.z);
		LeanTween.scale(gunObject, baseGunScale, 0.3f);
	}
	
	public override void playDeathAnimation() {
		fireSound.Stop();
		base.playDeathAnimation();
		HeadArea.SetActive (false);
		// Adds a random bonus from getRandomNumber(5, 7) on top of whatever the base death
		// handling does.
		Constants.killBonus += Methods.getRandomNumber(5,7);
		//##- score management - stats -##
		Constants.kill_count_soldier ++;
		if (animScript != null) {
			animScript.playAnim (ANIMSTATES.Infantry.DEATH);
		}
	}
}

/*
 * Tank enemy on EnemyScript_old. Once firing starts, a coroutine turns the turret toward the
 * target every frame. Each shot plays a sound, flattens the barrel and pushes the hull back, then
 * tweens both back. Death adds a kill bonus and starts the particle emitter, which both spawn
 * entry points switch off again.
 */
using UnityEngine;
using System.Collections;


public class EnemyTankScript : EnemyScript_old {
	
	private const float animZ = 1;
	
	/// <summary>
	/// Turret turn rate in degrees per second for RotateTowards: at 200 and a 0.02 s frame, the
	/// turret turns at most 4 degrees.
	/// </summary>
	private const float speed = 200;
	
	public GameObject tankBarrel;
	public GameObject tankTop;
	public ParticleEmitter particles;
	
	private Vector3 barrelBaseScale;
	private Vector3 basePosition;
	public AudioSource fireSound;
	
	public void onTankSpawnSAD(EnemyDO pData)
	{
		onSpawn (pData, null);
		particles.emit = false;
	}
	
	public void onTankSpawnPAB(EnemyDO pData, Transform exitTransform)
	{
		onSpawn (pData, exitTransform);
		particles.emit = false;
	}

	public override void OnGunFired() {
		base.OnGunFired();
		
		Methods.playSound(fireSound);
		
		// Rest scale and position are read at the moment of each shot and are the targets the
		// tweens return to.
		barrelBaseScale = tankBarrel.transform.localScale;
		basePosition = transform.position;
		// The barrel doubles in x, halves in y and gets z = animZ (1). The hull steps 0.5 units
		// backward, and the move back uses animZ as a 1-second duration.
		tankBarrel.transform.localScale = new Vector3(barrelBaseScale.x * 2, barrelBaseScale.y / 2, animZ);
		transform.position = basePosition - transform.forward * 0.5f;
		LeanTween.scale(tankBarrel, barrelBaseScale, 0.3f);
		LeanTween.move(this.gameObject, basePosition, animZ);
	}
	
	public override void OnStartingFire() {
		StartCoroutine(
				"moveTankHead");
	}

	IEnumerator moveTankHead()
	{
		while (true) {
		Quaternion rotation = Quaternion.LookRotation(getTarget().transform.position - tankTop.transform.position);
		tankTop.transform.rotation = Quaternion.RotateTowards( tankTop.transform.rotation, rotation, speed * Time.deltaTime);
		
			yield return new WaitForEndOfFrame();	
			}
	}
	
	public override void playDeathAnimation() {
		base.playDeathAnimation();
		Constants.killBonus += Methods.getRandomNumber(10, 16);
		//##- score management - stats -##
		Constants.kill_count_tank ++;
		particles.emit = true;
	}
}

/*
 * Drives a helicopter enemy built on EnemyScript_old. Once firing starts, a coroutine circles the
 * copter around the target's vertical axis every frame. On death it stops circling, spins and
 * sinks with LeanTween, then after two seconds plays the death sound and starts the particle
 * emitter. Both spawn entry points go through onSpawn and then switch the particles off, so a new
 * spawn starts with the emitter off even if an earlier death turned it on. Update lets the T/G,
 * F/H and Z/X keys move the copter along each axis.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyCopterScript : EnemyScript_old {
	public ParticleEmitter particles;
	public int speed = 10;

	public override void playDeathAnimation() {
		Constants.killBonus += Methods.getRandomNumber(17, 20);
		//##- score management - stats -##
		Constants.kill_count_copter++;
		// Stopped by the same name it was started with; otherwise the circling would keep moving
		// the copter while it falls.
		StopCoroutine("rotateAroundPlayer");
		// Three full turns around Y and a drop to y = -10, both over 3 seconds; showParticles adds
		// the sound and smoke 2 seconds in.
		LeanTween.rotateY(this.gameObject, 360 * 3, 3);
		LeanTween.moveY(this.gameObject, -10, 3);
		StartCoroutine("showParticles");
		Invoke("crashSound", 2.0f);
	}
	
	IEnumerator showParticles()
	{
		yield return new WaitForSeconds(2.0f);
		Methods.playSound(deathSound);
		particles.emit = true;	
	}

	public override void OnStartingFire() {
		StartCoroutine("rotateAroundPlayer");
	}
	
	IEnumerator rotateAroundPlayer () {
		while (true) {
			// The angle is myData.moveSpeed degrees per second: at moveSpeed 30 and a 0.02 s
			// frame, the copter moves 0.6 degrees around the target.
			transform.RotateAround(getTarget().transform.position, Vector3.up, (myData.moveSpeed) * Time.deltaTime);
			yield return new WaitForEndOfFrame ();
		}
	}
	
	public void onCopterSpawnSAD( EnemyDO pData )
	{
		onSpawn (pData, null);
		particles.emit = false;
	}
	
	public void onCopterSpawnPAB( EnemyDO pData, Transform exitTransform )
	{
		onSpawn (pData, exitTransform);
		particles.emit = false;
	}

	void Update()
	{
		if (Input.GetKey(KeyCode.T))
		{
			// Each key pair moves along one axis at speed units per second, so the default 10
			// gives 0.2 units in a 0.02 s frame.
			gameObject.transform.localPosition = new Vector3( gameObject.transform.position.x, gameObject.transform.position.y + Time.deltaTime * speed, gameObject.transform.position.z);
		}
		if (Input.GetKey(KeyCode.G))
		{
			gameObject.transform.localPosition = new Vector3( gameObject.transform.position.x, gameObject.transform.position.y - Time.deltaTime * speed, gameObject.transform.position.z);
		}
		
		if (Input.GetKey(KeyCode.F))
		{
			gameObject.transform.localPosition = new Vector3(gameObject.transform.position.x + Time.deltaTime * speed, gameObject.transform.position.y, gameObject.transform.position.z);
		}
		if(Input.GetKey(KeyCode.H))
		{
			gameObject.transform.localPosition = new Vector3(gameObject.transform.position.x - Time.deltaTime * speed, gameObject.transform.position.y, gameObject.transform.position.z);
		}
		
		if (Input.GetKey(KeyCode.Z))
		{
			gameObject.transform.localPosition = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z + Time.deltaTime * speed);
		}
		if(Input.GetKey(KeyCode.X))
		{
			gameObject.transform.localPosition = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - Time.deltaTime * speed);
		}
	}
}

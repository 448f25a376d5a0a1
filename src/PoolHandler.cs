/*
 * Pools the combat effects for the scene. Awake publishes this object as Instance and creates
 * pools of five blood splats, bullet shells and fire effects. The spawn methods take one object
 * from ObjectPool at a position and start its effect, while getFireEffect returns it without
 * starting it.
 */
using UnityEngine;

public class PoolHandler : MonoBehaviour {

	public FireEffectParticleScript fireEffectPrefab;
	public BloodSplatScript bslpatPrefab;
	public DestroyBullet bulletPrefab;

	public static PoolHandler Instance { get; private set; }

	private int rocketQuantity;
	private int fireEffectQuantity;

	void Awake(){
		Instance = this;

		ObjectPool.CreatePool<BloodSplatScript>(bslpatPrefab, 5);
		ObjectPool.CreatePool<DestroyBullet>(bulletPrefab, 5);
		ObjectPool.CreatePool<FireEffectParticleScript>(fireEffectPrefab, 5);
	}


	public FireEffectParticleScript getFireEffect(Vector3 position){
		return ObjectPool.Spawn<FireEffectParticleScript> (fireEffectPrefab, position);
	}

	public void showSplat (Vector3 pos) {
		BloodSplatScript splat = ObjectPool.Spawn<BloodSplatScript>(bslpatPrefab, pos);
		splat.playSplat ();
	}

	public void spawnShell(Vector3 pos) {
		DestroyBullet shell = ObjectPool.Spawn<DestroyBullet>(bulletPrefab, pos);
		shell.playAnim ();
	}

	public void spawnFireEffect(Vector3 pos, Vector3 angle, int matId) {
		FireEffectParticleScript fire = ObjectPool.Spawn<FireEffectParticleScript>(fireEffectPrefab, pos);
		fire.fire (angle, matId);
	}
}

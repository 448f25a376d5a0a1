/*
 * Fires an enemy aircraft's gun at the player. Each shot flashes the muzzle, plays the fire sound
 * and applies damage directly, then waits fireRate seconds. Helicopters fire until the player
 * dies. Planes fire a counted burst of planeMgShots, except during the rotating movement, where
 * they use the helicopter loop. Coroutines are started and stopped by name, so stopFire must use
 * the same names that hcFire and planeFire start.
 */
using UnityEngine;
using System.Collections;

public class GenericCannonScript : MonoBehaviour 
{
	#region public fields
	public enum PlaneType{ Helicopter, JetPlane };
	public PlaneType EnemyType;

	public enum GunType{ MachineGun, Rocket };
	public GunType Gun;

	public Transform fireTransform;
	public GameObject Muzzle;

	[Range(1,20)]
	public int damage;

	[Range(0.1f,2.0f)]
	public float fireRate;

	public int planeMgShots;

	public AudioSource fireSound;
	#endregion
	
	#region private fields
	private PlayerScript_old player;
	private int gunId;
	/// <summary>
	/// Holds the muzzle's authored scale, captured in Awake so each flash can restore it after the
	/// previous tween shrank it to zero.
	/// </summary>
	private Vector3 MuzzleScale;
	private int startShots;
	#endregion

	#region Unity calls
	void Awake()
	{
		player = Methods.getPlayer().GetComponent<PlayerScript_old>();
		MuzzleScale = Muzzle.transform.localScale;
		// Records the authored burst size once, so resetCannon can restore it after
		// planeMgRoutine has counted it down.
		startShots = planeMgShots;
	}

	public void resetCannon()
	{
		planeMgShots = startShots;
	}

	void OnEnable()
	{
		GenericMovementScript.OnStartFiring += HandleOnStartFiring;
	}

	void OnDisable()
	{
		GenericMovementScript.OnStartFiring -= HandleOnStartFiring;
	}
	#endregion

	#region private methods
	void HandleOnStartFiring (GenericMovementScript.MovementType movementType)
	{
	}

	void animateMuzzle()
	{
		Muzzle.SetActive(true);
		Muzzle.transform.localScale = MuzzleScale;
		LeanTween.scale(Muzzle, Vector3.zero, 0.1f).setOnComplete(onMuzzleComplete);
	}

	void onMuzzleComplete()
	{
		Muzzle.SetActive(false);
	}
	
	IEnumerator hcMgRoutine()
	{
		while(!player.isPlayerDead())
		{
			animateMuzzle();
			
			Methods.playSound(fireSound);

			player.setDamage(damage);
			yield return new WaitForSeconds(fireRate);
		}
	}

	IEnumerator hcRocketRoutine()
	{
		while(!player.isPlayerDead())
		{
			yield return new WaitForSeconds(fireRate);		
		}
	}

	void planeRocketRoutine()
	{

	}

	IEnumerator planeMgRoutine()
	{
		// Loops until the counter is exactly zero. With planeMgShots at 3, it fires three shots
		// and leaves the counter at 0, so a later burst fires nothing until resetCannon runs.
		while(planeMgShots != 0)
		{
			planeMgShots--;

			animateMuzzle();

			Methods.playSound(fireSound);

			player.setDamage(damage);
			yield return new WaitForSeconds(fireRate);
		}		
	}
	#endregion
	
	#region public methods

	public void hcFire()
	{
		switch(Gun)
		{
		case GunType.MachineGun:
			StartCoroutine("hcMgRoutine");
			break;
		case GunType.Rocket:
			StartCoroutine("hcRocketRoutine");
			break;
		}
	}

	public void planeFire(GenericMovementScript.MovementType mType)
	{
		if(mType == GenericMovementScript.MovementType.PlaneRotate)
			StartCoroutine("hcMgRoutine");
		else
		{
			switch(Gun)
			{
			case GunType.MachineGun:
				StartCoroutine("planeMgRoutine");//the short one
				break;
			case GunType.Rocket:
				planeRocketRoutine();
				break;
			}
		}
	}

	public void stopFire()
	{
		if(EnemyType == PlaneType.Helicopter)
		{
			StopCoroutine("hcMgRoutine");
			StopCoroutine("hcRocketRoutine");
		}else{
			StopCoroutine("planeMgRoutine");//the short one
			StopCoroutine("hcMgRoutine");//rotate
		}
	}
	#endregion
}

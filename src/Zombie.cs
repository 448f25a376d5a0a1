/*
 * Keeps a navmesh agent heading for the object tagged PlayerTank every frame, switching to attack
 * within 2 units and back to walk beyond that. The isReached flag makes each switch happen once
 * per crossing, not every frame. OnHit plays a hit animation for half a second, then restores
 * whatever was playing.
 */
using UnityEngine;
using System.Collections;

public class Zombie : MonoBehaviour {

	public UnityEngine.NavMeshAgent navAgent;
	public ZombieAnimationHandler animHandler;
	public bool isReached;

	// Use this for initialization
	void Start () {
		this.navAgent.destination = GameObject.FindGameObjectWithTag("PlayerTank").transform.position;
		this.animHandler.playAnimation(ZombieAnimationHandler.AnimState.Walk);
	}
	
	// Update is called once per frame
	void Update () {
		this.navAgent.destination = GameObject.FindGameObjectWithTag("PlayerTank").transform.position;
		if(!isReached && this.navAgent.remainingDistance <= 2f)
		{
			OnDestinationReached();
			isReached = true;
		}

		if(isReached && this.navAgent.remainingDistance > 2f)
		{
			isReached = false;
			this.animHandler.playAnimation(ZombieAnimationHandler.AnimState.Walk);
		}
	}

	void OnDestinationReached()
	{
		this.animHandler.playAnimation(ZombieAnimationHandler.AnimState.Attack);
	}

	public void OnHit()
	{
		StartCoroutine(HitAnimationWithRecover());
	}

	IEnumerator HitAnimationWithRecover()
	{
		// The state is captured before playAnimation overwrites currAnim with Hit, so the restore
		// at the end returns to walk or attack. A hit during another hit captures Hit and leaves
		// the restore to the first one.
		ZombieAnimationHandler.AnimState prevAnim = this.animHandler.currAnim;
		this.animHandler.playAnimation(ZombieAnimationHandler.AnimState.Hit);
		yield return new WaitForSeconds(0.5f);
		if(prevAnim != ZombieAnimationHandler.AnimState.Hit)
			this.animHandler.playAnimation(prevAnim);
	}

}

/*
 * Plays a timed jail-escape cutscene on this object. Ambience switches from the first source to
 * the second after 5.5 s. At 11 s the object moves out of the jail, idles 2 s, moves to the
 * policeman, attacks for 1 s, then runs for 10 s to the final point. Each LeanTween completion or
 * Invoke delay starts the next step, and the CCTV object stays hidden until the attack ends.
 */
using UnityEngine;
using System.Collections;

public class CinematicPlayerbehaviour : MonoBehaviour {
	

	public  Transform PoliceMan;
	public  Transform outsidethejail;
	public  NavMeshAgent agent;
	public  Animator anim;
	public  Transform Finaldestination;
	public  GameObject CCTV;
	public  AudioSource envsound1;
	public  AudioSource envsound2;



	void Start () {

		StartCoroutine(startBGAmbience());

		CCTV.SetActive(false);
		Invoke("MoveOutOftheJail",11);

	}
	
	IEnumerator startBGAmbience()
	{
		envsound1.Play();
		yield return new WaitForSeconds(5.5f);
		envsound1.Stop();
		envsound2.Play();
		
	}
	
	
	void MoveOutOftheJail(){
		
		// State stays 1 throughout; Translate is 0 while standing, 1 during the 2-second moves and
		// 5 on the 10-second run.
		anim.SetInteger("State",1);
		anim.SetFloat("Translate",1);
		
		LeanTween.move(this.gameObject,outsidethejail.position,2).setOnComplete(idleOutSideThejail);
	}
	void idleOutSideThejail(){
		anim.SetInteger("State",1);
		anim.SetFloat("Translate",0);
		Invoke("movetowardPoliceman", 2);
		
	}
	
	void movetowardPoliceman(){
		LeanTween.move(this.gameObject,PoliceMan.position,2).setOnComplete(StartAttack);
		anim.SetInteger("State",1);
		anim.SetFloat("Translate",1);
	}
	
	void Update () {
	
	}
	
	public void StartAttack()
	{
		
		anim.SetFloat("Translate",0);
		anim.SetBool("Attacking", true);
		anim.SetInteger("AttackType",0);
		Invoke("StopAttack",1f);
		
		
	}
	
	public void StopAttack()
	{
		CCTV.SetActive(true);
		anim.SetBool("Attacking", false);
		Invoke("RunTowardFinalDestination",1.5f);
	}
	
	public void RunTowardFinalDestination()
	{
		LeanTween.move(this.gameObject,Finaldestination.position,10).setOnComplete(ReachedAtFinalDestination);
		
		anim.SetInteger("State",1);
		anim.SetFloat("Translate",5);
	}
	
	public void ReachedAtFinalDestination(){
		
		anim.SetInteger("State",1);
		anim.SetFloat("Translate",0);
		
	}
	
	
}

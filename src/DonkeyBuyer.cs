/*
 * Walks a tagged buyer to t1, has it wave at the player, then walks it to t2. In the donkey level
 * StartBuyyer caches the buyer's agent and animator after 2 s. Update waits for the static
 * PantDonkey.MOVE_BUYER flag, clears it and starts the walk.
 */
using UnityEngine;
using System.Collections;

public class DonkeyBuyer : MonoBehaviour {

	public GameObject t1;
	public GameObject t2;

	private GameObject buyer;
	private NavMeshAgent buyerAgent;
	private Animator buyerAnim;
	/// <summary>
	/// Stage counter: 0 heading to t1, 1 heading to t2, 2 finished.
	/// </summary>
	private int loopControll;

    // Use this for initialization
    void Start () {

		if(Constants.Selected_Level == Constants.donkeyLevel)
		{
			Invoke("StartBuyyer" , 2);
		}
	}
	
	// Update is called once per frame
	void Update () {

	
		if(PantDonkey.MOVE_BUYER)
		{    	PantDonkey.MOVE_BUYER=false;
			MoveTowardTarget(t1);
		}
	}
	
	public void MoveTowardTarget(GameObject target)
	{
		
		buyerAnim.SetBool("is_walking",true);
		buyerAgent.SetDestination(target.transform.position);
		// At stage 1 the running StayIdle already watches the second leg, so no second coroutine
		// starts.
		if(loopControll<1)
			StartCoroutine(StayIdle());
	}
	
	IEnumerator StayIdle(){
		
		
		while(loopControll<1)
		{
			yield return new WaitForSeconds(1f);
			
			// Checked once a second; arrival means under 2 units of path left.
			if(buyerAgent.remainingDistance < 2)
			{
				buyerAnim.SetBool("is_walking",false);
				buyer.transform.LookAt(	GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).gameObject.transform.position);
				buyerAnim.SetTrigger("waving");
				loopControll=1;
			}
		}
		
		yield return new WaitForSeconds(2f);
		MoveTowardTarget(t2);
		
		while(loopControll<2)
		{
			
			yield return new WaitForSeconds(1f);
			
			if(buyerAgent.remainingDistance < 2)
			{
				buyerAnim.SetBool("is_walking",false);
				
				loopControll =2;
			}
		}
	}
	
	void StartBuyyer(){
		buyer = GameObject.FindGameObjectWithTag("donkeyBuyer");
		Debug.LogError("buyer found "+buyer.name);
		
		buyerAgent = buyer.GetComponent<NavMeshAgent>();
		buyerAnim = buyer.GetComponent<Animator>();
	}
}

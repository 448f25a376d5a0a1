/*
 * Attaches the NavMesh character above this object to a child of the player marked with Chest.
 * Start finds the player by tag and caches that child as the wrist. MakeMeChild then disables the
 * character's agent and box colliders, parents it to the wrist and places it using PosRotSiz.
 */
using UnityEngine;
using System.Collections;

public class Communicator : MonoBehaviour {
	
	public GameObject Player;
	public float TimeToLift = 1f;
	private GameObject Wrist;
	private bool true_false;
	private GameObject  Girl;
	public Vector3 [] PosRotSiz;


	// Use this for initialization
	void Start () {

		Player = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
		Wrist = Player.GetComponentInChildren<Chest>().gameObject;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	IEnumerator TimerToStop()
	{

		yield return new  WaitForSeconds(TimeToLift);
		true_false = false;
	}

	void PickMeUP () {

		Animator anim = Player.GetComponent<Animator> ();
		anim.SetTrigger ("StandUp");
	
		
	}
	
	void MakeMeChild()
	{
        NavMeshAgent agent = GetComponentInParent<NavMeshAgent>();
        Girl = agent.gameObject;
        agent.enabled = false;
        BoxCollider[] girlColliders = Girl.GetComponents<BoxCollider>();
        foreach (BoxCollider box in girlColliders)
        {
            box.enabled = false;
        }
        Girl.transform.SetParent(Wrist.transform);
		// PosRotSiz needs at least two entries: a local position, then Euler angles for the local
		// rotation.
		Girl.transform.localPosition =PosRotSiz[0];
		Girl.transform.localRotation = Quaternion.Euler( PosRotSiz[1]);


	}

}

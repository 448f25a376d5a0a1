/*
 * NavMesh follower that, after its first frame, stops its own solid colliders from colliding with
 * the player's enabled colliders. It then turns on the agent and can take the player as its
 * target. Each frame it steers toward any target, standing still within 0.8 units and walking at
 * speed 2 otherwise. Entering the player's trigger can set the target, and entering smoke starts a
 * delayed cough.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class follow_player : MonoBehaviour {
    public NavMeshAgent agent;
    public bool is_follow_player;
    public bool CollideAndFollow;
    private Animator animator;
    public Transform target;


	IEnumerator Start () {
        // Puts off the collider and player lookups until the end of the first frame.
        yield return new WaitForEndOfFrame();
		
		Collider[] EnemyCC = GetComponents<Collider> ();
		Collider[] PlayerCC = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER).GetComponents<Collider> ();

		foreach (Collider pcollider in PlayerCC) {
			foreach (Collider ecollider in EnemyCC) {
				// Trigger colliders on the enemy are left alone, so they still register against
				// the player.
				if (!ecollider.isTrigger && pcollider.enabled && ecollider.enabled)//We check against trigers in case the enemy has triggers as well and we dont want fire to go through the player!
					Physics.IgnoreCollision (pcollider, ecollider);
			}
		}

		agent.enabled = true;
		if (is_follow_player) {
			target = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER).transform;
		}
		animator = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		
		if (target != null) {
			agent.destination = target.position;

			// A remainingDistance under 0.8 counts as arrived: speed drops to 0 and the walk
			// animation turns off.
			if (agent.remainingDistance < 0.8f) {
				animator.SetBool ("is_walking", false);
				agent.speed = 0;
			} 
			else {
				animator.SetBool ("is_walking", true);
				agent.speed = 2;
			}
		}


	}
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == Constants.TANK3D_TAG_PLAYER && CollideAndFollow) {
			target = other.transform;
        }

        //Cough when near Smoke
        if (other.tag == "Smoke")
        {
            StartCoroutine(StartCoughing());
        }

        
    }
    IEnumerator StartCoughing()
    {
        yield return new WaitForSeconds(2.0f);

        animator = GetComponent<Animator>();
        animator.SetTrigger("isCoughing");

    }
}

/*
 * Walks the character with a NavMeshAgent toward target's local position and switches the animator
 * to idle on arrival, matching target's rotation. Each playWalkSound call counts a footstep, up to
 * maxCount. From maxCount - 1 steps on, Update turns the agent off and forces idle.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {
	public int maxCount = 9;
	private int count = 0;
	private NavMeshAgent Agent;
	private Animator Anim;
	public Transform target;
	private bool onlyOnce=true;
	public GameObject playerEnterDorm;
	public AudioClip snowWalk;

	// Use this for initialization
	void Start () {
		Application.targetFrameRate = 60;
		Anim = GetComponent<Animator>();
		Anim.SetTrigger("Idle");
		Anim.SetBool("DoWalk", true);
		Agent = GetComponent<NavMeshAgent>();
		Agent.enabled = true;
		Agent.destination  = target.localPosition;
		SingeltonBase<NORRELIATapdaqHandler>.Instance.setSceneLoaded ();
	}
	
	// Update is called once per frame
	void Update () {
		if (count < maxCount - 1) {
			// A remainingDistance of zero is ignored. The idle switch happens only once, within 2
			// units, because onlyOnce is cleared.
			if (Agent.remainingDistance != 0 && Agent.remainingDistance < 2.0f && onlyOnce) {
				Anim.SetTrigger ("Idle");
				Anim.SetBool ("DoWalk", false);
				onlyOnce = false;
				transform.localRotation = target.localRotation;
			}
		} else {
			// With the default maxCount of 9, this runs every frame from the 8th step onward and
			// stops the character wherever it is.
			Agent.enabled = false;
			Anim.SetTrigger ("Idle");
			Anim.SetBool ("DoWalk", false);
			onlyOnce = false;
			transform.localRotation = target.localRotation;
		}
	}


	public void playWalkSound(){

		if (count < maxCount) {
			count++;
			if (snowWalk != null) {
				playSound (snowWalk);
			}
		}
	}


	private void playSound(AudioClip sound){
		gameObject.GetComponent<AudioSource> ().PlayOneShot (sound);
	}
}

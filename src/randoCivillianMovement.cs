/*
 * Makes a civilian flee when the player comes within 5 units: it sends its NavMesh agent to a
 * random waypoint, picks another on arriving, and stops for good on death. Start must cache the
 * player, animator and agent before FixedUpdate reads them.
 */
using UnityEngine;

public class randoCivillianMovement : MonoBehaviour
{
	public Transform[] position;
	
	private Transform target;
	private NavMeshAgent agent;
	private Animator anim;
    private GameObject player;
	private bool is_panic_situation;
	public bool is_alive = true;

	public AudioClip hitSound;
	public AudioClip DeathSound;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
        anim = GetComponent<Animator>();
		agent = GetComponent<NavMeshAgent>();
		// Random.Range(0,195)%20 always gives 0–19, e.g. 187 % 20 = 7, so the waypoint array needs
		// at least 20 entries.
		target = position[Random.Range(0, 195) % 20];
    }

	public void start_panic()
	{
		agent.SetDestination(target.position);
		anim.SetInteger("State", 1);
		anim.SetFloat("Translate",4f);
		is_panic_situation = true;
	}

	public void stop_panic()
	{
		is_panic_situation = false;
	}

    // Update is called once per frame
    void FixedUpdate()
    {
        // While the player stays near, start_panic runs every physics step and resends the agent
        // to the current waypoint.
        if (is_alive && Vector3.Distance(transform.position, player.transform.position) < 5f)
        {
            start_panic();
        }
        if (is_panic_situation && is_alive && Vector3.Distance(transform.position, target.position) < 2f)
		{
			pickanothertarget();
		}
    }

	/// <summary>
	/// The agent is switched off and is_alive is cleared, so the FixedUpdate checks stop moving the
	/// civilian.
	/// </summary>
	public void die()
	{
		is_alive = false;
		anim.SetInteger("State", 2);
		GetComponent<NavMeshAgent>().enabled = false;
		playSound(DeathSound);
	}
    
	void playSound(AudioClip sound)
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
    }
    private void pickanothertarget()
	{
		// Uses the same 0–19 index rule as Start, from the smaller range 0–94.
		target = position[Random.Range(0, 95) % 20];
		agent.SetDestination(target.position);
	}
}

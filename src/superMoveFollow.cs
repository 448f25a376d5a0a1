/*
 * Walks an enemy to target once startFollow is set while alive is true, enabling its NavMeshAgent
 * and walking animation every frame. It counts as arrived when the remaining distance is at most 1
 * and more than 5 following frames have passed, which gives the agent a few frames before the
 * test. Arrival increments the shared Constants.superMoveEnemyCount, which supermoveintroduction
 * polls, then halts the animation and patrol and sets followComplete. On the next frame the patrol
 * speed is set to zero and this component disables itself.
 */
using UnityEngine;

public class superMoveFollow : MonoBehaviour
{
	EnemiesType enemyType;
    public Transform target;
    public Transform previousPos;
 
    NavMeshAgent agent;
    Animator anim;
    int waitInc;
    public bool startFollow, goBack;
    public AudioClip holdSound;
    bool onceplayed, followComplete;
    public bool alive = true;

    // Use this for initialization
    void Start()
    {
		enemyType = GetComponent<EnemiesType> ();
        agent = gameObject.GetComponent<NavMeshAgent>();
        anim = gameObject.GetComponent<Animator>();
    }

    void soundDelay()
    {
        Constants.enemySound = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (startFollow && alive)
        {
            waitInc++;

            if (agent)
            {
                agent.enabled = true;
				if (enemyType.isScientist) {
					anim.SetFloat ("isSkeleton", 1.0f);
				}
                anim.SetFloat("Translate", 1.0f);
            }
            agent.destination = target.position;
            // For example, with 0.8 units left on the sixth following frame, the follow ends.
            if (agent.remainingDistance <= 1f && waitInc > 5)
            {

                Constants.superMoveEnemyCount++;
                anim.SetFloat("Translate", 0.0f);
                startFollow = false;
                followComplete = true;
                gameObject.GetComponent<EnemyPetrol>().shouldStop = true;
                agent.enabled = false;
                agent.enabled = true;
            }
        }
        else if (followComplete && alive)
        {
            gameObject.GetComponent<EnemyPetrol>().movementSpeed = 0.0f;
            anim.SetFloat("Translate", 0.0f);
            this.enabled = false;
        }
    }

    public void Delay()
    {
        
    }

    public void GoToPreviousPosition()
    {
    }
}

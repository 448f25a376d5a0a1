/*
 * Walks a NavMeshAgent through its points in a loop, starting one second after Start. Update sets
 * the Translate animator value and, once the agent is within 1.5 units of its destination, starts
 * a turn that waits, picks the next point and blocks new turns for another second. Triggers from
 * the player-tagged object set CollideToPlayer until it leaves. shouldStop makes Update return
 * early, halting both animation updates and turns.
 */
using UnityEngine;
using System.Collections;

public class EnemyPetrol : MonoBehaviour
{
    public float turningStay = 0;
    public Transform[] points;
    private int destPoint = 0;
    private NavMeshAgent agent;
    public float movementSpeed = 0.01f;
    private Animator Anim;
    public bool CollideToPlayer;
    public bool shouldStop;

    void Start()
    {
        Anim = GetComponent<Animator>();
        // Until startPetrolling runs, agent is null and the agent check in Update skips all
        // movement logic.
        Invoke("startPetrolling", 1);
    }

    void startPetrolling()
    {
        agent = GetComponent<NavMeshAgent>();
        agent.enabled = true;
        GotoNextPoint();
    }

    void GotoNextPoint()
    {
        // Returns if no points have been set up
        if (points.Length == 0)
            return;

        agent.destination = points[destPoint].position;
        // The spawn managers hand over the level's arranged points, so they are walked in order.
        destPoint = (destPoint + 1) % points.Length;
    }

    bool canTurn = true;
    void Update()
    {
        if (shouldStop)
            return;

        if (points.Length > 0 && canTurn && agent)
        {
            if (agent.enabled && agent.remainingDistance < 1.5f)
            {
                Anim.SetFloat("Translate", 0);
                StartCoroutine(turn());
            }
            else
                Anim.SetFloat("Translate", movementSpeed);
        }
    }

    /// <summary>
    /// With turningStay 2, the enemy stands for 2 seconds, moves toward the next point at half
    /// movementSpeed for 1 second, then Update restores the full value.
    /// </summary>
    IEnumerator turn()
    {
        canTurn = false;
        yield return new WaitForSeconds(turningStay);
        GotoNextPoint();
        Anim.SetFloat("Translate", movementSpeed / 2);
        yield return new WaitForSeconds(1.0f);
        canTurn = true;
    }

    /// <summary>
    /// Lets another object's script pass its trigger here for the same player check.
    /// </summary>
    public void CallOnTriggerEnter(Collider other)
    {
        OnTriggerEnter(other);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER))
        {
            CollideToPlayer = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER))
        {
            CollideToPlayer = false;
        }
    }
}

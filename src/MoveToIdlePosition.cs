using UnityEngine;

public class MoveToIdlePosition : MonoBehaviour
{
    NavMeshAgent agent;
    Animator anim;

    void OnEnable()
    {
        agent = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        // The idle spot is the destination the caller gives the agent; on arrival the walk stops.
        if (agent.enabled && Vector3.Distance(transform.position, agent.destination) <= agent.stoppingDistance + 0.5f)
        {
            anim.SetFloat("Translate", 0);
            enabled = false;
        }
    }
}

/*
 * Steers a NavMesh agent toward the target's current position every frame.
 */
using UnityEngine;

public class boatFollow : MonoBehaviour {
    public Transform target;
    NavMeshAgent agent;

    // Use this for initialization
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update () {
        // Setting the destination every frame keeps the path current as the target moves; target
        // must be assigned.
        agent.SetDestination(target.position);
    }
}

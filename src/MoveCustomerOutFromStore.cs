/*
 * Once the static isAllowToGetOut flag is raised, the customer walks to the object named
 * customerPos. On arrival it stops, re-enables targetCollider and returns to idle.
 */
using UnityEngine;

public class MoveCustomerOutFromStore : MonoBehaviour
{

    public UnityEngine.NavMeshAgent agent;
    GameObject target;
    public Animator animator;
    public static bool isAllowToGetOut;
    public GameObject targetCollider;
    // Use this for initialization
    void Start()
    {
        // The static flag is reset here so a value left from an earlier scene cannot start the
        // walk at once.
        isAllowToGetOut = false;
        target = GameObject.Find("customerPos");
    }

    // Update is called once per frame
    void Update()
    {
        if (isAllowToGetOut)
        {
            animator.SetTrigger("walkWithTrolley");
            GetOutFromStore();
        }
    }

    public void GetOutFromStore() {
        agent.SetDestination(target.transform.position);
        // remainingDistance can be 0 before a path exists, so the lower bound keeps the first
        // frame from counting as arrival.
        if (agent.remainingDistance < 1f && agent.remainingDistance > 0f)
        {
            targetCollider.GetComponent<Collider>().enabled = true;
            isAllowToGetOut = false;
            animator.SetTrigger("idle");
        }
    }

    public void PlayWalkAnim()
    {

    }

}

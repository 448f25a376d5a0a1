/*
 * Walks a civilian between random waypoints on the navmesh and drives the Animator's Translate
 * float from the agent's progress. Patrolling starts one second after Start, when the agent is
 * fetched and enabled, so Update does nothing until agent is set. Within 1.5 units of the target,
 * Update zeroes Translate and starts turn. turn clears canTurn so only one pause runs, waits
 * turningStay, picks the next point, walks at half speed for a second, then sets canTurn again.
 * Trigger contact with the player sets CollideToPlayer, and leaving clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CivilianPetrol : MonoBehaviour
{

    public float turningStay = 0;
    public Transform[] points;
    private int destPoint = 0;
    private UnityEngine.NavMeshAgent agent;
    public float movementSpeed = 0.01f;
    private Animator Anim;
    /// <summary>
    /// Static, so it is shared by every civilian and lets special_Case act only once per session.
    /// </summary>
    private static bool is_reached_at_destination;
    private bool EscortingEnemies;
    public bool CollideToPlayer;
    // Use this for initialization
    void Start()
    {
        Anim = GetComponent<Animator>();
        Invoke ("startPetrolling", 1);
        // True only with a single waypoint; turn then waits one extra frame before its usual
        // pause.
        EscortingEnemies = points.Length == 1;
    }

    void startPetrolling ()
    {
        agent = GetComponent<UnityEngine.NavMeshAgent> ();
        agent.enabled = true;
        GotoNextPoint();
    }
    void GotoNextPoint()
    {
        // Returns if no points have been set up
        if (points.Length == 0)
            return;

        // Set the agent to go to the currently selected destination.
        agent.destination = points[destPoint].position;
        // With 3 points and destPoint 1, indices are drawn from 0 to 2 until one differs from 1.
        // The length check keeps a single-point list from looping forever.
        int previousPoint = destPoint;
        // Pick a different random point as the next destination.
        while(previousPoint == destPoint && points.Length > 1)
             destPoint = Random.Range(0, points.Length);
    }
    bool canTurn = true;
    void Update()
    {
        // Choose the next destination point when the agent gets
        // close to the current one.
        if (points.Length > 0 && canTurn && agent)
        {
            if (agent != null && agent.enabled && agent.remainingDistance < 1.5f)
            {
                Anim.SetFloat("Translate", 0);
                
                    StartCoroutine(turn());
            }
            else
                Anim.SetFloat("Translate", movementSpeed);
        }    
    }

    IEnumerator turn()
    {
        if (EscortingEnemies)
        {
            canTurn = false;
            yield return false;
        }
        canTurn = false;
        yield return new WaitForSeconds(turningStay);
        GotoNextPoint();
        Anim.SetFloat("Translate", movementSpeed / 2);
        yield return new WaitForSeconds(1.0f);
        canTurn = true;
    }

   
    void OnTriggerEnter(Collider other)
    {

        if(other.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER))
        {
            CollideToPlayer = true;
        }
    }

    IEnumerable RemainInSight ()
    {
        while (true)
        {
            CollideToPlayer = true;
            yield return new WaitForEndOfFrame();
        }
    }

    void OnTriggerExit(Collider other)
    {
        
        if (other.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER))
        {
            CollideToPlayer = false;
        }
    }




    /// <summary>
    /// The first civilian to run this while the current hint's enemiesNeedtokilled is 100 resets it
    /// to 0.
    /// </summary>
    void special_Case()
    {
        if(!is_reached_at_destination && GameObject.FindGameObjectWithTag("HintSerializer").GetComponent<HintsSerialActivation>().Hints[GameObject.FindGameObjectWithTag("HintSerializer").GetComponent<HintsSerialActivation>().currentHintnumber].enemiesNeedtokilled == 100)
        {
            is_reached_at_destination = true;
            GameObject.FindGameObjectWithTag("HintSerializer").GetComponent<HintsSerialActivation>().Hints[GameObject.FindGameObjectWithTag("HintSerializer").GetComponent<HintsSerialActivation>().currentHintnumber].enemiesNeedtokilled = 0;
        }
    }
}

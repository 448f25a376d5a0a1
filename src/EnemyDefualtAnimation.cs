using UnityEngine;

// Controls enemy animation and behaviour for kill plan objective in riot games
public class EnemyDefualtAnimation : MonoBehaviour {

    public enum Animations_
    {
        Eating, Dancing, Idle, Swimming, SwimIdle // posiible animations
    }

    public bool AdjustOffSet;   // Flag for to adjust euclidean distance or y hight
    public float OffSet;        // offset y distance
    public bool alertAll;       // flag for alert all gueards in stealth mode
    public bool WaitToAttack;   // flag for wait if in between locked door and attack if setting is attack label is true
    public bool isInSomestate;  // flag for current state 
    public bool isAttackingEnemy = true;    // flag for is enemy around attack
    public bool lineOfSight = true;         // flag for activate line of sight in stealth mode
    public Animator anim;                   // animator component reference
    public AIController AI;                 // AI controller component reference
    public Animations_ AnimationStates;     // reference for state
	void Start () {
	
	}

	void Update () {
	
	}

    // fuction for controlling possible animations on the guards
    public void setAnimation()
    {
        AI.lineofsight.SetActive(lineOfSight); // activates/deactivates line of sight

        // Values passed on to the AI controller
        AI.WaitForAttack = WaitToAttack;
        AI.isAttackingEnemy = isAttackingEnemy;
        AI.alertAll = alertAll;

        if (AdjustOffSet)
        {
            gameObject.GetComponent<NavMeshAgent>().baseOffset = OffSet; // Offsets the y axis scale
        }

        // checks for current state in animation
        if (isInSomestate)
        {
            switch (AnimationStates)
            {
                // animation one of above mentioned
                case Animations_.Eating:
                    anim.SetTrigger("Eating");
                    break;
                case Animations_.Dancing:
                    anim.SetTrigger("Dancing");
                    break;
                case Animations_.Idle:
                    anim.SetTrigger("StandIdle");
                    break;
                case Animations_.SwimIdle:
                    anim.SetTrigger("SwimIdle");
                    break;
                case Animations_.Swimming:
                    anim.SetTrigger("Swimming");
                    break;
                default:
                    break;
            }
        }
    }

	
}

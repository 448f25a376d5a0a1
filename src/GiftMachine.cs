/*
 * Runs the lever scene when the player enters this trigger. Player input is switched off, the
 * NavMeshAgent walks the player to dest, and Update waits for arrival. On arrival StopPlayer
 * disables the agent and this trigger and plays the lever pull animation. MoveLever then gives
 * control back, tilts the lever and starts the conveyor belt. isWalkingToLever makes sure StopPlayer
 * starts only once per walk.
 */
using UnityEngine;
using System.Collections;

public class GiftMachine : MonoBehaviour {

    public GameObject face;
    GameObject Girl;
    bool isWalkingToLever;
    public GameObject dest;
    GameObject Player;
    NavMeshAgent Agent;
    Animator PlayerAnim;
    public GameObject lever;
    public ConverBeltGift converBelt;
    Collider col;

    // Use this for initialization
    void Start () {
        // Girl is the look-at target Update uses after the player arrives.
        Girl = face;
    }
	
	// Update is called once per frame
	void Update () {
        // A remaining distance under 0.2 counts as arrival, and clearing isWalkingToLever in StopPlayer
        // stops this from firing again.
        if (Agent && Agent.isActiveAndEnabled && Agent.remainingDistance < 0.2f && isWalkingToLever)
        {
            StartCoroutine(StopPlayer());
            PlayerAnim.SetFloat("Translate", 0.2f);
            Player.transform.LookAt(Girl.transform);

        }
	}

	void OnTriggerEnter(Collider other){
        if (other.tag == Constants.TANK3D_TAG_PLAYER) {
            Player = other.gameObject;
            Agent = Player.GetComponent<NavMeshAgent>();
            PlayerAnim = other.GetComponent<Animator>();
            PlayerAnim.SetFloat("Translate", 2.69f);
            isWalkingToLever = true;
            Player.transform.LookAt(dest.transform);
            StartCoroutine(turn(dest, .2f));
            // The character controller and input script stay off so only the agent moves the
            // player until MoveLever turns them back on.
            other.GetComponent<CharacterController>().enabled = false;
            other.GetComponent<Controller3DExample>().enabled = false;
            Agent.SetDestination(dest.transform.position);
            col = other;
            

        }
	}

    IEnumerator turn(GameObject lookat, float time_)
    {
        float count = 0;
        while ( count < time_ )
        {
            // count grows by time_ times deltaTime, so with time_ 0.2 reaching 0.2 takes about one
            // second of frames.
            count += time_ * Time.deltaTime;
            Player.transform.rotation = Quaternion.Lerp(Player.transform.rotation, lookat.transform.rotation, time_ * Time.deltaTime);
            yield return new WaitForEndOfFrame();
        }
    }
    IEnumerator StopPlayer()
    {
        isWalkingToLever = false;
        Agent.enabled = false;
        // Disabling the box collider keeps the trigger from starting the scene a second time.
        GetComponent<BoxCollider>().enabled = false;
        yield return new WaitForSeconds(0.2f);
        Player.GetComponent<AttackAnimationEventReciever>().PlayerLeverPullAnim();
        StartCoroutine(MoveLever());


    }

    IEnumerator MoveLever()
    {
        yield return new WaitForSeconds(1.6f);  

        Player.GetComponent<AttackAnimationEventReciever>().DisableLeverAnim();
        col.GetComponent<NavMeshAgent>().enabled = true;
        col.GetComponent<CharacterController>().enabled = true;
        col.GetComponent<Controller3DExample>().enabled = true;
        Vector3 vec;
        for ( int i = 0; i < 5; i++ )
        {
            yield return new WaitForEndOfFrame();
            vec = lever.transform.eulerAngles;
            // With t set to deltaTime, z moves only a small part of the way toward -70 in each of
            // the five frames, about 2% per frame at 50 fps.
            vec = new Vector3(vec.x, vec.y, Mathf.LerpAngle(vec.z, -70, Time.deltaTime) );
            lever.transform.eulerAngles = vec;
        }
        converBelt.StartGiftMachine();
        
       
    }
}

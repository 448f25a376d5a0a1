/*
 * After a random delay of 0.5 to 2.5 seconds, moves the NavMeshAgent's base offset up to
 * upperLimit and back down to lowerLimit, pausing 1.5 to 2.5 seconds at each end. Each step checks
 * the sibling AIController's alert flag. Once the flag is set, the offset snaps to 2.5 and the
 * outer loop does not repeat.
 */
using UnityEngine;
using System.Collections;

public class GhostAirMovement : MonoBehaviour {

	bool allowToMove = true;

	public float upperLimit;
	public float lowerLimit;

	AIController aiController;

	NavMeshAgent ghostAgent;
	// Use this for initialization
	void Start ()
	{
		ghostAgent = GetComponent<NavMeshAgent>();
		aiController = GetComponent<AIController> ();
		StartCoroutine (MoveUpDown ());
	}

	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator MoveUpDown()
	{
		yield return new WaitForSeconds (Random.Range(0.5f,2.5f));
		while(allowToMove) {

			while(ghostAgent.baseOffset < upperLimit)
			{
				if (aiController.isAlert) {
					ghostAgent.baseOffset = 2.5f;
					allowToMove = false;
					yield return null;
					break;
				}
				// The offset moves 0.02 per frame, so rising from 0 to 1 takes 50 frames.
				ghostAgent.baseOffset += 0.02f;
				yield return new WaitForEndOfFrame();
			}

			yield return new WaitForSeconds(Random.Range(1.5f,2.5f));

			while(ghostAgent.baseOffset > lowerLimit)
			{
				if (aiController.isAlert) {
					ghostAgent.baseOffset = 2.5f;
					allowToMove = false;
					yield return null;
					break;
				}
				ghostAgent.baseOffset -= 0.02f;
				yield return new WaitForEndOfFrame();
			}
			yield return new WaitForSeconds(Random.Range(1.5f,2.5f));

		}
		yield return null;
	}
}

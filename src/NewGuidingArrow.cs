/*
 * Turns an arrow on the horizontal plane toward the next navmesh path corner. That corner leads to
 * the current hint, and once the hints are done, to the escape checkpoint, which is then revealed.
 * Guiding begins 0.1 s after Start, unless Constants.Selected_Level exceeds 30; in that case the
 * arrow deactivates itself. Constants.ColorChangedVariable is a shared one-shot flag: when it is
 * set, the current distance is stored as startingDistance and the flag is cleared. ChangeColor
 * then tints the arrow from the ratio of remaining distance to starting distance.
 */
using UnityEngine;

public class NewGuidingArrow : MonoBehaviour
{

	public GameObject				targetObj;
	public Transform				CurrentHint;	
	public NavMeshAgent				agent;
	public bool						HintsCompleted;
	public HintsSerialActivation	HintsPos;
	public MeshRenderer				arrowSprite;
	void Start()
	{
		Invoke ("DisableArrow", 0.1f);
	}


	bool startGuiding=false;
	public float startingDistance;
	public float remainingDistance;
	public Color ArrowColor;
	public GameObject  player;
	void DisableArrow()
	{
		if (Constants.Selected_Level > 30) {
			if (gameObject) {
				gameObject.SetActive (false);
			}
		} else {
			startGuiding = true;
			// The checkpoint is found by tag and hidden here. Update shows it again only after the
			// hints are completed.
			targetObj = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_ESCAPE_CHECKPOINT);
			if (targetObj) {
				targetObj.SetActive (false);
			}
				
		}
	}
	// Update is called once per frame
	void Update ()
	{
		
		NavMeshPath  PathToTarget,PathToHint;  
		if (startGuiding) {
			if (HintsCompleted) {
		
				// The checkpoint is shown only when this is not a guard-key level, or when the key
				// is already equipped.
				if (Constants.GuardKeyLevel == false || (Constants.GuardKeyLevel == true && Constants.KeyEquipped == true)) {
					if (targetObj) {
						
						targetObj.SetActive (true);
					}

				}

				#region GoTillDoor
				PathToTarget = agent.path; //path is a property of current nav mesh agent a new instnace of NACmesh is created so we dont alter the basepath of current obj 
				if (agent.enabled && targetObj) {
						
					agent.CalculatePath (targetObj.transform.position, PathToTarget);
					// corners[0] is the path start at the agent, so corners[1] is the first point
					// to aim at. With fewer than two corners the heading is left unchanged.
					if (PathToTarget.corners.Length > 1) {
						transform.LookAt (PathToTarget.corners [1]);

					}


					// Keeps only the yaw, so the arrow stays flat when the corner is higher or
					// lower than the agent.
					transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
					if (Constants.ColorChangedVariable) {
						// Captured only when the flag is set, so the colour scale stays relative
						// to the distance at that moment until something sets the flag again.
						startingDistance = Vector3.Distance (agent.transform.position, targetObj.transform.position);
						Constants.ColorChangedVariable = false;
					}
					remainingDistance = Vector3.Distance (agent.transform.position, targetObj.transform.position);
					ChangeColor (remainingDistance, startingDistance);
				}
				#endregion
			}else
			//Code to Guide towards Hints
				if ((HintsPos.Hints[HintsPos.currentHintnumber].GetComponent<HintDesc>().IsAcTive) || (HintsPos.Hints[HintsPos.currentHintnumber].GetComponent<HintDesc>().ShoutIconHint))
					{
					CurrentHint = HintsPos.Hints[HintsPos.currentHintnumber].gameObject.transform;	//currnet active hint in the scene
					PathToHint = new NavMeshPath(); 
					if (agent.enabled) {
						agent.CalculatePath (CurrentHint.transform.position, PathToHint);
						if (PathToHint != null && PathToHint.corners.Length > 1) {
							transform.LookAt (PathToHint.corners [1]);
						}

						transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
					
						if (Constants.ColorChangedVariable) {
							startingDistance = Vector3.Distance (agent.transform.position, CurrentHint.position);
							Constants.ColorChangedVariable = false;
						}
						remainingDistance = Vector3.Distance (agent.transform.position, CurrentHint.position);
						ChangeColor (remainingDistance, startingDistance);
					}
				}
				else
				{
					// Reached when the current hint is neither active nor a shout-icon hint. From
					// the next frame on, the arrow guides to the checkpoint instead.
					HintsCompleted=true;
				}	
		}
	}

	/// <summary>
	/// div is the remainingDistance field divided by TotalDistance. Below 1, red becomes div*2.55;
	/// for example, 0.5 gives 1.275. Above 1, div is capped at 2 and green becomes (2-div)*2.55;
	/// for example, 1.5 gives 1.275. A ratio of exactly 1 changes neither channel.
	/// </summary>
	public void ChangeColor(float RemDistance, float TotalDistance) {
		float div = (remainingDistance / TotalDistance);
		if (div < 1) {
			ArrowColor.r = (float)(div * 2.55);
			arrowSprite.material.color = ArrowColor;
		} 
		if (div > 1) {
			if (div > 2)
				div = 2;	
			ArrowColor.g = (float)((2 - div) * 2.55);
			arrowSprite.material.color = ArrowColor;
		}


	}
}

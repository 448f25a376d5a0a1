/*
 * Each time the dialog is enabled, it moves the three mode entries to their first positions with
 * staggered delays: Esc at once, Riot after 0.25 s and Surv after 0.5 s. It hides itself two
 * seconds later.
 */
using UnityEngine;

public class AnimateModesDialog : MonoBehaviour
{

	public AnimateTweenUsingPositionArray Surv;
	public AnimateTweenUsingPositionArray Esc;
	public AnimateTweenUsingPositionArray Riot;

	// Use this for initialization
	void OnEnable ()
	{
		Surv.MoveToPostion (0, false, 0.5f);
		Esc.MoveToPostion (0, false, 0f);
		Riot.MoveToPostion (0, false, 0.25f);

		Invoke ("DisableSelf", 2f);

	}

	void Start ()
	{
	}

	void Update ()
	{
	}

	void DisableSelf ()
	{
		gameObject.SetActive (false);
	}
}

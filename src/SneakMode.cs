/*
 * Toggles the player between normal and sneak mode and silences the footsteps while sneaking.
 * ModeChange reads the animator's SneakMode float to decide the direction. It then sets the float,
 * the shared Constants.sneakMode flag and the Controller3DExample ifSneakMode flag. Entering sneak
 * mode saves both foot volumes and mutes them; leaving restores them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;    
 

public class SneakMode : MonoBehaviour {

	public CNAbstractController tapScreen;
	public Animator playerAnim;
	public AudioSource rightFootAudio;
	public AudioSource leftFootAudio;
	public GameObject RightFoot;
	public GameObject LeftFoot;
	public Transform standLeftPos;
	public Transform standRightPos;
	public Transform sneakLeftPos;
	public Transform sneakRightPos;

    /// <summary>
    /// Foot volumes saved when sneak mode starts; they hold meaningful values only after the first
    /// entry into sneak mode.
    /// </summary>
    double rightPrev, leftPrev;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
   
    public void ModeChange()
    {
		// Any nonzero value, including one partway through a ramp, counts as sneaking and leads to
		// the restore branch.
		if (playerAnim.GetFloat("SneakMode") == 0) //if current state is idle
		{
			if(Constants.sneakMode == 0)
				Constants.sneakMode = 1;
			playerAnim.SetFloat("SneakMode",1);
			GetComponent<Controller3DExample>().ifSneakMode = true;
			// The volumes must be saved before muting, or the restore branch would bring back
			// zero.
			rightPrev = rightFootAudio.volume;
			leftPrev = leftFootAudio.volume;
			rightFootAudio.volume = 0;
			leftFootAudio.volume = 0;
		}	
		else
		{
			Constants.sneakMode = 0;
			playerAnim.SetFloat("SneakMode",0);
			GetComponent<Controller3DExample>().ifSneakMode = false;
			rightFootAudio.volume = (float)rightPrev;
			leftFootAudio.volume = (float) leftPrev;

		}
    }
	/// <summary>
	/// Raises SneakMode by 0.05 once per frame until it passes 0.9, so it ends near 0.95 rather
	/// than exactly 1.
	/// </summary>
	IEnumerator ChangeToSneak()
	{
		float sneakValue = 0;
		
		while (sneakValue <= 0.9f)
		{
			yield return new WaitForEndOfFrame();
			sneakValue += 0.05f;
			playerAnim.SetFloat("SneakMode", sneakValue);
		}
		yield return null;
	}
	IEnumerator ChangeToIdle()
	{
		float sneakValue = 1f;

		while (sneakValue > 0.1f)
		{
			yield return new WaitForEndOfFrame();
			sneakValue -= 0.05f;
			playerAnim.SetFloat("SneakMode", sneakValue);
		}
		// The loop stops a step above zero, so this snaps the float to exactly 0.
		sneakValue = 0;
		playerAnim.SetFloat("SneakMode", sneakValue);
		yield return null;


	}
}

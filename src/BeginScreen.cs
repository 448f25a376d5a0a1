/*
 * Runs the mission start screen. It shows the begin button four seconds after load. When continue
 * is pressed it either starts the mission at once or, for the cannibals intro level, first plays a
 * timed camera tour. The tour is a chain of Invoke calls and coroutines (ShowPlayer, Delay,
 * ShowCavemanDance, ShowCaveAround, CamReset, RotateCamToBack) that ends in MissionStart, which
 * turns the Follow camera script back on. Both paths show the HUD, hide the pause button for
 * unfinished tutorials and enable spawning through shared Constants and PreferenceManager state.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class BeginScreen : MonoBehaviour {

	/// <summary>
	/// Keeps RotateCamToBack looping and is set false once the camera reaches its target yaw.
	/// Nothing sets it back to true, so a later run goes straight to the one-second wait and
	/// MissionStart.
	/// </summary>
	bool lerpCoBool = true;
	public GameObject beginButtonAnimate;
	public GameObject beginButton;
	public AnimateTweenUsingPositionArray BeginScreenPanal;
	public GameObject HudItems;
	public GameObject GameItems;
	public GameObject pauseBtn;
	public StickManSpawnManager spawnManager;
	public GameObject[] showEnemyLevels;
	public GameObject camTarget;
	public GameObject cam;
	public GameObject camReset;

	public HudScript hudscript;

	bool lockBool = true;

	bool missionStarted = false;

	public GameObject showPlayer;
	public GameObject showCannibals;

	public PlayerHealthController playerHealthController;


	public int timeToComplete = 60;

	void Awake()
	{
		// The method is scheduled by its name as a string, so renaming ShowBeginButton breaks this
		// call without a compile error.
		Invoke ("ShowBeginButton",4f);
	}

	public void ShowBeginButton()
	{
		beginButtonAnimate.SetActive (true);
		beginButton.SetActive (true);
	}

	public void onMissionContinuePressed()
	{
		Debug.Log ("!! onMissionContinuePressed ===========");

		Constants.BeginPressed = true;

		Constants.isGameOver = true;
		Constants.isLevelComplete = false;

		// Picks the camera target whose object name equals the selected level number as text, e.g.
		// level 7 matches an object named "7". The last match wins, and no match leaves camTarget
		// unchanged.
		for(int i=0;i<showEnemyLevels.Length;i++)
		{
			if(showEnemyLevels[i].name == Constants.Selected_Level.ToString())
			{
				camTarget = showEnemyLevels[i];
			}
		}
		// The cannibals intro replaces that target and hands off to the Invoke chain. After the
		// tour, MissionStart does the start-up work that the else branch does here.
		if(Constants.Selected_Level == Constants.cannibalsIntro)
		{
			BeginScreenPanal.MoveToPostion (1, false, 0);
			camTarget = showCannibals;
			Invoke ("ShowPlayer", 1);
		}
		else
		{
			missionStarted = true;
			Constants.isContinuePressed = true;
			BeginScreenPanal.MoveToPostion (1,false, 0);
			HudItems.SetActive(true);
			
			// Hides the pause button while a tutorial level's tutorial is not yet marked done. &&
			// binds tighter than ||, so the last test reads as two separate level-and-flag pairs.
			// MissionStart repeats this chain and must be kept in step with it.
			if(Constants.Selected_Level == Constants.MovementTutorial&&PreferenceManager.getMovementtutorial()!=1)
			{
				pauseBtn.SetActive(false);
			}
			else if(Constants.Selected_Level == Constants.fightTutorialLevel&&PreferenceManager.getFighttutorial()!=1)
			{
				
				pauseBtn.SetActive(false);
			}
			else if(Constants.Selected_Level == 3&&PreferenceManager.GetFireExtinguisherTutorial()!=1)
			{
				pauseBtn.SetActive(false);
			}
			else if(Constants.Selected_Level == 4&&PreferenceManager.getcarttutorial()!=1)
			{
				pauseBtn.SetActive(false);
				
			}
			else if(Constants.Selected_Level == Constants.superMoveTutorial&&PreferenceManager.getSuperMovetutorial()!=1
				||Constants.Selected_Level == Constants.MagicMoveTutoral&&PreferenceManager.getMagicMovetutorial()!=1)//Selecting super move or magic move
			{
				pauseBtn.SetActive(false);
			}
			
			// Level 3 also sets Constants.showTruck, only on this path; MissionStart does not.
			if(Constants.Selected_Level == 3)
			{
				Constants.showTruck = true;
			}
			// Spawning starts here for every non-intro level, unlike MissionStart, which skips
			// playerPhonePoseLevel.
			spawnManager.EnableEnemiesAndKids();
		}
		gameObject.GetComponent<AnimateTweenUsingPositionArray>().OutAnimation();
		SingeltonBase<MainMenuManager>.Instance.playClickSound();
		// Logs the name of every descendant and every active Text under this screen, for
		// debugging.
		OnShowChild(transform);
		OnShowText(transform);
	}

	void ShowZombies()
	{
		// Stops Follow so the tween owns the camera and moves it to the target over 4 s.
		// ZombieCamReset runs 5 s later, after that move ends.
		cam.GetComponent<Follow> ().enabled = false;
		cam.gameObject.transform.LookAt (camTarget.transform);
		cam.gameObject.transform.localEulerAngles = camTarget.transform.localEulerAngles;
		iTween.MoveTo(cam.gameObject, iTween.Hash("position", camTarget.transform.localPosition,
		                                          "time", 4));
		Invoke ("ZombieCamReset", 5);
	}

	void ZombieCamReset()
	{
		iTween.MoveTo (cam.gameObject, iTween.Hash ("position", camReset.transform.position,
		                                            "time", 4));
		cam.gameObject.transform.localEulerAngles = camReset.transform.localEulerAngles;
		// MissionStart is invoked 3 s in, while the 4 s return tween is still running.
		Invoke ("MissionStart", 3);
	}

	public void ShowPlayer()
	{

		cam.GetComponent<Follow> ().enabled = false;
		// Snaps the camera to the showPlayer pose using local values. Two seconds later Delay
		// starts the move to camTarget.
		cam.transform.localPosition = showPlayer.transform.localPosition;
		cam.transform.localRotation = showPlayer.transform.localRotation;
		
		Invoke ("Delay", 2);
	}
	void Delay()
	{
		cam.GetComponent<Follow> ().enabled = false;
		ShowCavemanDance ();
	}
	public void ShowCavemanDance()
	{
		iTween.MoveTo(cam.gameObject, iTween.Hash("position", camTarget.transform.position,
		                                          "time", 6));

		StartCoroutine (ShowCaveAround ());
	}

	public IEnumerator ShowCaveAround()
	{
		yield return new WaitForSeconds (2);

		// Turns the camera 1 degree per frame for 200 frames, 200 degrees in all, so the length of
		// the sweep depends on frame rate.
		for(int i=0;i<200;i++)
		{
			cam.transform.Rotate(Vector3.up*1);
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds (1);
		CamReset ();
	}

	public void CamReset()
	{
		iTween.MoveTo (cam.gameObject, iTween.Hash ("position", camReset.transform.position,
		                                            "time", 3));
		StartCoroutine (RotateCamToBack ());
	}
	
	IEnumerator RotateCamToBack()
	{
		while(lerpCoBool)
		{	

			Vector3 temp = cam.transform.eulerAngles;
			// Each frame moves the yaw a deltaTime fraction of the remaining angle toward 230. At
			// 60 fps, starting from 50 degrees, the first step is about 3 degrees and the steps
			// shrink from there. The loop stops once the yaw lies between 229 and 231.
			temp = new Vector3(temp.x, Mathf.LerpAngle(temp.y, 230,Time.deltaTime), temp.z);
			cam.transform.eulerAngles = temp;

			if(cam.transform.eulerAngles.y >= 229 && cam.transform.eulerAngles.y <=231)
			{
				lerpCoBool = false;
			}
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds (1);
		MissionStart ();
	}

	public void MissionStart()
	{
		// Hands the camera back to Follow and sets the same started flags as the non-intro path.
		cam.GetComponent<Follow> ().enabled = true;
		missionStarted = true;
		Constants.isContinuePressed = true;
		HudItems.SetActive(true);
		if(Constants.Selected_Level == Constants.MovementTutorial&&PreferenceManager.getMovementtutorial()!=1)
		{
			pauseBtn.SetActive(false);
		}
		else if(Constants.Selected_Level == Constants.fightTutorialLevel&&PreferenceManager.getFighttutorial()!=1)
		{
			
			pauseBtn.SetActive(false);
		}
		else if(Constants.Selected_Level == 3&&PreferenceManager.GetFireExtinguisherTutorial()!=1)
		{
			pauseBtn.SetActive(false);
		}
		else if(Constants.Selected_Level == 4&&PreferenceManager.getcarttutorial()!=1)
		{
			pauseBtn.SetActive(false);
			
		}
		else if(Constants.Selected_Level == Constants.superMoveTutorial&&PreferenceManager.getSuperMovetutorial()!=1
		        ||Constants.Selected_Level == Constants.MagicMoveTutoral&&PreferenceManager.getMagicMovetutorial()!=1)//Selecting super move or magic move
		{
			pauseBtn.SetActive(false);
		}


		// The phone pose level starts without enemies or kids.
		if(Constants.Selected_Level != Constants.playerPhonePoseLevel)
			spawnManager.EnableEnemiesAndKids();
	}

	void Start () {
	
	}
	

	void Update () {
	
	}

	void OnShowChild(Transform parent)
	{
		// Depth-first recursion: logs each child with its parent's name, then descends into that
		// child.
		for (int i = 0; i < parent.childCount; i ++) 
		{
			Debug.Log("父对象的名字是" + parent.name+"子对象的名字是"+parent.GetChild(i).name);
			OnShowChild(parent.GetChild(i));
		}

	}
	void OnShowText(Transform transform)
		{
			 Text[] texts = transform.GetComponentsInChildren<Text>();
			 for(int i=0;i<texts.Length;i++)
			 {
				 Debug.Log("字体父对象的名字是："+texts[i].transform.parent.name+
				 "字体的名字是："+texts[i].transform.name+"字体是"+texts[i].text);		
			 }
		}



}

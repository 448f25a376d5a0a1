/*
 * Runs a timed intro. The camera field of view zooms to camFieldOfView[1] and the camera parent
 * spins. Then the evil character acts and enables fire, the princess plays her death animation,
 * and the gameplay level loads. Start launches CameraZoom, and fixed waits set all the timing.
 * loadGamePlayScene sets the level and scene constants, starts a fade, loads the scene and records
 * that the cinematic has played.
 */
using UnityEngine;
using System.Collections;

public class PrincessCinematics : MonoBehaviour {
	public Camera Cam;
	public GameObject CamParent;
	public EvilCinematicsActions evil;
	public Animator Anim;
	public CameraFade fadeoverlay;

	public float[] camFieldOfView = new float[2] {30.0f,60.0f};
	public float time = 2.0f;
	public LeanTweenType ease = LeanTweenType.easeOutElastic;
	
	void Start () {
		StartCoroutine (CameraZoom ());
	}

	void Update () 
	{
		if (evil.IsSneakIdelState) {

		}	
		
	}
	IEnumerator  CameraZoom() {


		LeanTween.value (Cam.gameObject, (val) => { Cam.fieldOfView = val; }, Cam.fieldOfView, camFieldOfView [1], time).setEase (ease);
		yield return new WaitForSeconds(time);
		// Tweens the yaw from its current value to 560 degrees over 2*time. The next waits add up
		// to time/2 + time + 1 + 3; with the default time of 2, that is 7 s before the action
		// starts.
		LeanTween.value (CamParent, (val) => { CamParent.transform.eulerAngles = new Vector3(CamParent.transform.eulerAngles.x, val, CamParent.transform.eulerAngles.z); }, CamParent.transform.eulerAngles.y,560.0f, time*2).setEase (ease);
		yield return new WaitForSeconds(time/2);
		yield return new WaitForSeconds(	time + 1.0f);
		yield return new WaitForSeconds(3.0f);
		evil.PlayAnimation (EvilCinematicsActions.Animtypes.ACTION);
		evil.enableFireEffect (true);
		yield return new WaitForSeconds(5.0f);
		PlayDeathAnimation ();
		evil.PlayAnimation(EvilCinematicsActions.Animtypes.IDLE);
		evil.gameObject.transform.LookAt (gameObject.transform);
		yield return new WaitForSeconds (1.0f);
		Anim.gameObject.transform.position = new Vector3 (Anim.gameObject.transform.position.x, Anim.gameObject.transform.position.y-0.1f, Anim.gameObject.transform.position.z);
		yield return new WaitForSeconds (4.0f);
		loadGamePlayScene ();
	}

	public void PlayDeathAnimation()
	{
		Anim.SetInteger ("state", 4);
	}

	public void loadGamePlayScene(){
		Constants.Selected_Level = PreferenceManager.getEscapeLevel();
		fadeoverlay.StartFade (new Color (0.0f, 0.0f, 0.0f, 1), 5.0f);
		Constants.Current_Scene=Constants.Android_Scene.GAMEPLAY;
		Application.LoadLevel("castle medieval env");					
		PreferenceManager.SetCineMaticHasPlayed ();
	}
}

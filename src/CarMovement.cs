/*
 * Scripts a car arriving, its driver stepping out, the car being taken and the car driving off. In
 * the car-coming level, Start hooks the two path animators: either one starting turns the wheels,
 * and the arrival ending opens the door and releases the driver through OpenDoor, DriverGetOut and
 * AllowToMove. The departure ending completes the level. CarGoingStart fades to black, swaps
 * cameras mid-fade and clears the overlay, then RobCar closes the door and activates the departure
 * path. The player's joystick is jammed during each sequence and released by ChangeCamera or
 * RechDestination.
 */
using UnityEngine;
using System.Collections;

public class CarMovement : MonoBehaviour {

	public LevelCar carData;
	public GameObject CameraExterior;
	public CameraPathAnimator CarComing;
	public CameraPathAnimator CarGoing;
	public GameObject hud;
	public GameObject player;
	public GameObject carCamera;
	public GameObject CAM;
	public Animator driverAnimator;
	public GameObject carDoor;
	public GameObject driver;
	public GameObject driverTarget;
	public NavMeshAgent agent;
	public CameraFade cameraFade;
	public GameObject exitCam;
	public GameObject dummyPlayer;
	public AudioSource carSound;

	private int hintCount;
	// Use this for initialization

	void Start () {
		if(Constants.Selected_Level == Constants.CarComingLevel)
		{
			CarComing.AnimationFinishedEvent +=new CameraPathAnimator.AnimationFinishedEventHandler(CarLoop1End);
			CarGoing.AnimationFinishedEvent += new CameraPathAnimator.AnimationFinishedEventHandler(RechDestination);

			CarComing.AnimationStartedEvent += new CameraPathAnimator.AnimationStartedEventHandler(StartJourney);
			CarGoing.AnimationStartedEvent += new CameraPathAnimator.AnimationStartedEventHandler(StartJourney);

			Constants.CanCarCome = true;
			Constants.CanCarGo = true;
		}


	}

	// Update is called once per frame
	void Update () {

	}

	public void StartCarComing(){

		// The first call only counts; the arrival plays from the second call onward.
		if(hintCount > 0)
		{
			player.GetComponent<Controller3DExample>().JamJoystick = true;
            Constants.CanCarCome = false;
		carData.gameObject.SetActive(true);
		Invoke("HudOff" , 1);
		StartCoroutine(RotateCam());
		carSound.Play();
		CarComing.gameObject.SetActive(true);
		}

		hintCount++;
	}
	
	public void CarGoingStart(){
		player.GetComponent<Controller3DExample>().JamJoystick = true;
        Constants.CanCarGo = false;
		carData.gameObject.SetActive(true);
		Invoke("HudOff" , 1);
		FadeOut();

	}

	void ChangeCamera(){

		carCamera.SetActive(false);
		player.GetComponent<Controller3DExample>().JamJoystick = false;

	}

	void CarLoop1End(){

		carData.rotateWheel =false;
		Invoke("ChangeCamera", 2);
		driverAnimator.SetTrigger("exitCar");
		carSound.volume= 0.5f;
		StartCoroutine(OpenDoor());

		}


	void RechDestination(){


				carData.rotateWheel =false;
				hud.SetActive(true);
				GameObject hudObject =  GameObject.FindGameObjectWithTag("Hud");
				if(hudObject!=null)
				{
					hudObject.GetComponent<HudScript>().lvlComplete();
				}
				player.GetComponent<Controller3DExample>().JamJoystick = false;

		}

	void StartJourney()
	{
		carData.rotateWheel = true;
	}

	public IEnumerator RotateCam(){

		// Turns CAM one degree per frame about Y, 130 degrees over 130 frames.
		for (int i = 0; i < 130;  i++) {
		CAM.transform.Rotate(Vector3.up * 1);
		yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(1);

	}

	public IEnumerator OpenDoor(){

		// Opens the door 70 degrees about its Z axis, one degree per frame; CloseDoor turns it
		// back by the same 70 steps.
		for (int i =0; i< 70; i++) {

			carDoor.transform.Rotate(Vector3.forward * 1);
			yield return new WaitForEndOfFrame();
		}

		yield return new WaitForSeconds(1);
		StartCoroutine(DriverGetOut());
	}
	public IEnumerator DriverGetOut(){

		// Ten steps of 0.1 move the driver one unit to its left before walking starts.
		for (int i =0; i< 10; i++) {
			
			yield return new WaitForEndOfFrame();
		driver.transform.Translate(Vector3.left *0.1f);
		}
		Invoke("AllowToMove" , 2);
		yield return null;
	}
	void AllowToMove() {
		hud.SetActive(true);
		// Unparented so the NavMeshAgent moves the driver on its own rather than along with the
		// car.
		driver.transform.parent = null;
		driverAnimator.SetBool("is_walking",true);

		agent.SetDestination(driverTarget.transform.position);
	}

	void HudOff(){
		hud.SetActive(false);
	}

	public void FadeOut(){
				// Timeline from this call: fade to black over 3 s, cameras switch at 1.5 s while
				// the screen is dark, overlay cleared at 3 s, RobCar at 4 s.
				cameraFade.m_TargetScreenOverlayColor.a =1;
				cameraFade.StartFade( Color.black , 3);
				Invoke("SwitchCam" , 1.5f);
				Invoke("FadeInn" , 3);
		}

	public void FadeInn(){
				cameraFade.SetScreenOverlayColor( Color.clear);
						Invoke("RobCar" , 1);
				}

	void SwitchCam(){
				dummyPlayer.SetActive(true);
				player.SetActive(false);
				CameraExterior.SetActive(false);
				exitCam.SetActive(true);
				}

	public void RobCar() {
		// Stops the driver's navigation before the luggage animation plays.
		agent.enabled = false;
		driverAnimator.SetTrigger("luggageIsGone");
		StartCoroutine(CloseDoor());
	}

	public void MoveCar(){
		CarGoing.gameObject.SetActive(true);
	}

	public IEnumerator CloseDoor(){

		for (int i =0; i< 70; i++) {
			
			carDoor.transform.Rotate(Vector3.back * 1);
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(2);
		carSound.volume= 1;
		MoveCar();

		
	}
	}

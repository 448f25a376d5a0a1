/*
 * Connects a CNJoystick and a free drag to a ShipController. The joystick's Moved events store a
 * drag vector. Update passes that vector to ControlChanged once per frame and then clears it. A
 * second touch that is not the joystick finger, or the left mouse button in the editor, rotates
 * the turret in proportion to its horizontal motion. The same amount is raised through the static
 * OnTurnTurretLeft and OnTurnTurretRight actions. The engine sound is started or stopped from the
 * drag's vertical component.
 */
using System;
using UnityEngine;

public class SingleJoyStickController : MonoBehaviour {

	/// <summary>
	/// -1 means no finger is tracked for the turret drag.
	/// </summary>
	private int myFingerId = -1;
	
	public CNJoystick joystick;
	public ShipController Tank;
	public GameObject TankBody;
	private const float touchForce=0.1f;
    private const float touchX=60f;
    private const float touchY=50f;

	private GameObject turret;
	private float turretY;
	private const float turretTorque = 15f;
	/// <summary>
	/// Starts with an empty delegate, so invoking it with no subscribers does not throw.
	/// </summary>
	public static Action<float> OnTurnTurretLeft = new Action<float>(delegate(float a) { });
	public static Action<float> OnTurnTurretRight = new Action<float>(delegate(float a) { });
	
	private bool isJoystickTouch;
	private Touch joystickFinger;

	private Vector3 DragVector;

	float PreviousY;
	float PreviousX;
	float DirectionX;
	float DirectionY;


	void OnFingerLifted()
	{
		isJoystickTouch = false;

	}

	void OnFingerTouched()
	{

		isJoystickTouch = true;
	}

	/// <summary>
	/// Stores the joystick's touch. If that finger was tracked for the turret, tracking is released
	/// so one finger does not drive both.
	/// </summary>
	void OnTouchReference(Touch joyTouch)
	{
		joystickFinger = joyTouch;

		if(myFingerId == joyTouch.fingerId)

		{

			myFingerId = -1;
		}
	}
	
	void OnEnable()
    {
		
		// Falls back to a scene search when the joystick is unassigned, and skips subscribing if
		// none is found.
		if (joystick == null) {
			joystick = FindObjectOfType<CNJoystick> ();
		}

		if (joystick == null) 
		{
			return;
		}
		joystick.Moved += OnMove;
		joystick.FingerTouched += OnFingerTouched;
		joystick.FingerLifted += OnFingerLifted;

	}

	void OnDisable()
	{
		if (joystick == null) 
		{
			return;
		}
		joystick.Moved -= OnMove;
		joystick.FingerTouched -= OnFingerTouched;
		joystick.FingerLifted -= OnFingerLifted;

	}

	/// <summary>
	/// Runs the lookup and subscription again.
	/// </summary>
	public void ResetControls()
	{
		OnEnable ();
	}
	private Tank3DSoundManager soundManager;
	private float lastDragY;

	void OnMove(Vector3 dragVector)
	{
		DragVector = dragVector;
	}
	
	void Start () 
	{
		turret = Tank.toFollow;
		turretY = turret.transform.rotation.eulerAngles.y;
		soundManager = FindObjectOfType<Tank3DSoundManager> ();
		// Replaces any assigned joystick with the first CNJoystick found in the scene.
		joystick = FindObjectOfType<CNJoystick>();
	}
	
	void Update () 
	{
		Tank.ControlChanged(DragVector);

		// The move sound stops only when y is unchanged since the last frame and lies within ±0.1.
		// Otherwise it plays.
		if (lastDragY == DragVector.y && lastDragY < touchForce && lastDragY > -touchForce) {
			soundManager.Stop (Tank3DSoundManager.Sound.TankMove);
		} else {
			soundManager.Play (Tank3DSoundManager.Sound.TankMove);
		}

		lastDragY = DragVector.y;
		
		// Clearing here means a frame with no Moved event sends zero input on the next Update.
		DragVector = Vector3.zero;

		Vector3 currentMotion = Vector3.zero;

		// In the editor the mouse stands in for the touch, and it is ignored while the joystick is
		// held.
		if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor) {
			if (Input.GetMouseButtonDown(0)) {
				isMouseDown = true;
				lastTouchPosition = Input.mousePosition;
			}

			if (Input.GetMouseButtonUp(0)) {
				if (isMouseDown) {
					isMouseDown = false;
				}
			}
			if (isMouseDown && !isJoystickTouch) {
				currentMotion = (Input.mousePosition - lastTouchPosition);
				lastTouchPosition = Input.mousePosition;
			}
		} else {
			int touchCount = Input.touchCount;
			if (touchCount > 0) {
				// The first touch that began this frame and is not the joystick finger becomes the
				// turret finger.
				if (myFingerId == -1) {
					for (int i = 0; i < touchCount; i++) {
						Touch touch = Input.GetTouch (i);
						if (isJoystickTouch && touch.fingerId == joystickFinger.fingerId) {
							continue;
						}
						if (touch.phase == TouchPhase.Began) {
							isMouseDown = true;
							lastTouchPosition = touch.position;
							myFingerId = touch.fingerId;
							break;
						}
					}
				} else {
					for (int i = 0; i < touchCount; i++) {
						Touch touch = Input.GetTouch (i);
						if (isJoystickTouch && touch.fingerId == joystickFinger.fingerId) {
							continue;
						}
						if (myFingerId == touch.fingerId) {
							if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
								isMouseDown = false;
								myFingerId = -1;
								break;
							}
						}
					}
					// Motion is the tracked finger's change in position since the last frame.
					if (myFingerId != -1) {
						Vector3 currentTouchPosition = Input.GetTouch (FindMyFingerId ()).position;
						currentMotion = currentTouchPosition - lastTouchPosition;
						lastTouchPosition = currentTouchPosition;
					}
				}
			} else {
				isMouseDown = false;
				myFingerId = -1;
			}
		}

		// Motion beyond 1 pixel is scaled by a quarter of the screen width and clamped, so 135
		// pixels on a 1080-wide screen gives 0.5.
		if (currentMotion.x > 1 || currentMotion.x < -1) {
			if (currentMotion.x > 0) {
				var x = Mathf.Clamp (currentMotion.x / (Screen.width / 4f), 0, 1);
				Tank.turnTurretRight (x);
				OnTurnTurretRight (x);
			} else {
				var x = Mathf.Clamp (currentMotion.x / (Screen.width / 4f), -1, 0);
				// The tank gets a positive magnitude, while listeners receive the negative value.
				Tank.turnTurretLeft (-x);
				OnTurnTurretLeft (x);
			}
		}
	}

	Vector3 lastTouchPosition;
	bool isMouseDown;
	/// <summary>
	/// Returns the current index of the tracked finger in Input's touch list, or -1 if it is
	/// absent.
	/// </summary>
	int FindMyFingerId() {
		int touchCount = Input.touchCount;
		for (int i = 0; i < touchCount; i++) {
			if (Input.GetTouch (i).fingerId == myFingerId) {
				return i;
			}
		}
		return -1;
	}
}

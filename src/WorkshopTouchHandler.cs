/*
 * Turns the object about its y axis from horizontal drags, listening to the DragRecognizer only
 * while enabled. The enable and disable methods toggle both the drag response and the workshop
 * camera.
 */
using UnityEngine;

public class WorkshopTouchHandler : MonoBehaviour {

	private float currentSensitivity = 7;
	private bool isMovementDisabled = false;

	public DragRecognizer drag;
	float tempX, tempY,rotationX;

	public GameObject workShopCam;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnDrag(DragGesture gesture)
	{
		if(Methods.isPaused())
			return;
		if(isMovementDisabled == true )
			return;

		// Example: a 30-pixel delta, a deltaTime of 0.02 and a sensitivity of 7 add 4.2 degrees to
		// the running angle.
		tempX = gesture.DeltaMove.x * (Time.deltaTime * currentSensitivity);
		rotationX +=  tempX;
		
		// Keeps the current x angle and forces z to 0.
		Vector3 destForYZ = new Vector3(this.transform.eulerAngles.x,rotationX,0);
		this.transform.localEulerAngles = destForYZ;
	}

	void OnEnable () 
	{	
		drag.OnGesture += OnDrag;
		
	}


	void OnDisable () 
	{		
		drag.OnGesture -= OnDrag;
	}

	public void enableTouchHandler()
	{
		isMovementDisabled = false;
		workShopCam.SetActive(true);
	}

	public void disableTouchHandler()
	{
		isMovementDisabled = true;
		workShopCam.SetActive(false);
	}
}

/*
 * Polls the left mouse button, which Unity also simulates from touches by default, once per
 * LateUpdate and turns it into press, move, long-press and release callbacks for subclasses. A
 * press start records the start position and time. Each held frame checks for a long press, then
 * reports pointer movement since the previous frame. Release clears the press state and reports
 * the end. Touch type, positions and flags persist across frames in the fields below.
 */
using UnityEngine;

public abstract class TouchHandler : MonoBehaviour {
	
	public enum ScreenTouchType{TouchNormal, TouchLong};
	
	//members
	private bool touchStarted = false;
	private bool touchIsMoving = false;
	private bool touchEnded = false;
	
	private Vector3 initialMousePos = Vector3.zero;
	private Vector3 currMousePos = Vector3.zero;
	private Vector3 prevMousePos = Vector3.zero;
	private Vector3 deltaMove = Vector3.zero;
	
	private float touchStartTime=0.0f;
	private float duration = 0.0f;
	/// <summary>
	/// When false, OnTouchMoved is skipped on held frames where the pointer did not move.
	/// </summary>
	public bool isTouchMovedConstantlyCalled = false;		//if is set true the same effect is happening on press move as normal tap
	
	private ScreenTouchType touchType = ScreenTouchType.TouchNormal;
	
	//Serialize Fields
	[SerializeField] protected Camera cam;
	
	[SerializeField] protected float touchLongSensitivity = 20.0f;		//in pixels
	/// <summary>
	/// A press becomes long once it has been held this many seconds with the pointer still within
	/// touchLongSensitivity pixels of its start.
	/// </summary>
	[SerializeField] protected float touchLongTriggTime;			//in seconds
	
	
	//some flags
	private bool touchLongIsDone = false;

	
	//abstract functions
	protected abstract void OnTouchStart(Vector3 tapPositon, ScreenTouchType touchType);		//to be overridden by subclasses
	
	protected abstract void OnTouchMoved(Vector3 tapPosition, Vector3 deltaMove, float duration, ScreenTouchType touchType );		//to be overridden by subclasses

	protected abstract void OnTouchEnd(Vector3 tapPosition, float duration, ScreenTouchType touchType);		//to be overridden by subclasses
	
	protected virtual void OnTouchLong(){								// to be overridden by subclasses
		
	}
	
	//Properties
	public ScreenTouchType TouchType{
		
		get{return touchType;}
		set{touchType = value;}
	}
	
	public Camera Cam{
		get{return cam;}
		set{cam = value;}
	}
	
	public bool IsTouchMovedConstantlyCalled{
		get{return isTouchMovedConstantlyCalled;}
		set{isTouchMovedConstantlyCalled = value;}
	}
	
	//Public utility functions
	//This function converts the screen position to world position
	public Vector3 ConvertScreenToWorld(Vector3 tapPosition){
		return cam.ScreenToWorldPoint(tapPosition);
	}
	
	//This functions returns the object touched at tapPosition
	public GameObject GetTouchedGameObj(Vector3 tapPosition){
		
		
		if(cam != null){
			RaycastHit hitInfo;
			if(Physics.Raycast(cam.ScreenPointToRay(tapPosition), out hitInfo, cam.far)){
				return hitInfo.transform.gameObject;
			}
			else
				return null;
		}
		else
			return null;
	}
	
	//This functions returns the all objects touched at tapPosition
	public GameObject[] GetTouchedGameObjs(Vector3 tapPosition){
		
		if(cam != null){
			Ray ray = cam.ScreenPointToRay(tapPosition);
			RaycastHit[] hitInfos = Physics.RaycastAll(ray.origin, ray.direction, cam.far);
			if(hitInfos.Length > 0){
				GameObject[] touchedObjs = new GameObject[hitInfos.Length];
				
				for(int i = 0; i < hitInfos.Length; i++){
					touchedObjs[i] = hitInfos[i].transform.gameObject;
				}
				
				return touchedObjs;
			}
			else
				return null;
		}
		else
			return null;
		
	}
	
	//Methods
	void LateUpdate () {

		currMousePos = Input.mousePosition;	
		
		//update duration
		duration = Time.time - touchStartTime;
		// Taken before the branches, so on held frames it is the movement since the previous
		// frame.
		deltaMove = currMousePos - prevMousePos;
		
		if (Input.GetMouseButton(0) && !touchStarted){
		
			//set the flag
			currMousePos = Input.mousePosition;	
			touchStarted = true;
			prevMousePos = currMousePos;
			
			initialMousePos = currMousePos;
			
			touchStartTime = Time.time;
			OnTouchStart(currMousePos, touchType);
		}
		else if (Input.GetMouseButton(0) && touchStarted){
			touchIsMoving = true;
			
			SetTouchTypeAndTriggerEvent();
			// Updated after the long-press check but before OnTouchMoved, which still receives the
			// delta computed above.
			prevMousePos = currMousePos;
			if(isTouchMovedConstantlyCalled)
				OnTouchMoved(currMousePos, deltaMove, duration, touchType);
			else if(deltaMove != Vector3.zero)
				OnTouchMoved(currMousePos, deltaMove, duration, touchType);
		}
		else if(!Input.GetMouseButton(0)){
			if(touchStarted || touchIsMoving){
				// Reset runs first, so OnTouchEnd always receives TouchNormal, while duration
				// still holds the press length.
				ResetAllVarOnTouchEnd();
				OnTouchEnd(currMousePos, duration, touchType);
			}
		}
	}
	
	
	private void SetTouchTypeAndTriggerEvent(){
		float distanceMoved = Vector3.Distance(initialMousePos, currMousePos);
		
		//check if it's long touch event
		if(!touchLongIsDone && distanceMoved <= touchLongSensitivity && duration >= touchLongTriggTime){
			touchType = ScreenTouchType.TouchLong;
			OnTouchLong();
			touchLongIsDone = true;
		}
	}
	
	private void ResetAllVarOnTouchEnd(){
		touchStarted = false;
		touchIsMoving = false;
		touchLongIsDone = false;
		
		touchType = ScreenTouchType.TouchNormal;
		
		prevMousePos = Vector3.zero;
		initialMousePos = Vector3.zero;
	}
	
}

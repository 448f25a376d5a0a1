/*
 * While the left button is held, adds each frame's pointer movement to the x and y rotation angles
 * and keeps roll at zero.
 */
using UnityEngine;

public class AimScript : MonoBehaviour
{
	public float moveSpeed;
	bool isMouseDown=false;
	Vector3 curPos;
	Vector3 prevPos;
	Vector3 differenceVect;

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			isMouseDown=true;
			curPos=Input.mousePosition;
		}
		if(Input.GetMouseButtonUp(0))
		{
			isMouseDown=false;
		}
		if(isMouseDown)
		{
			prevPos=curPos;
			curPos=Input.mousePosition;
			// The difference is previous minus current, so dragging right by 10 pixels lowers the
			// x angle by 10.
			differenceVect=prevPos-curPos;
			Vector3 angle = transform.eulerAngles;
			transform.eulerAngles=new Vector3(angle.x+differenceVect.x,angle.y+differenceVect.y,0);
		}
	}
}

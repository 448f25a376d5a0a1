/*
 * Draws a width-by-height box centred on the screen on every GUI pass, its label depending on
 * whether cubePos projects inside it.
 */
using UnityEngine;

public class RectScript : MonoBehaviour {

	private Rect aimRect;
	public float width, height;
	public GameObject cubePos;
	public Vector3 newPos;

	// Use this for initialization
	void Start () {
		aimRect = new Rect (Screen.width / 2 - width / 2, Screen.height / 2 - height / 2, width, height);
	}
	
	void OnGUI () {
		Vector3 myPos = Camera.main.WorldToScreenPoint(cubePos.transform.position);
		// WorldToScreenPoint measures y from the bottom, GUI rectangles from the top, so y is
		// flipped before the test.
		myPos.y = Screen.height - myPos.y;
		if(aimRect.Contains (myPos)){
			GUI.Box (aimRect, "Box In Rect");
		} else {
			GUI.Box (aimRect, "This is a title");
		}
	}
}

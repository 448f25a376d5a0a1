/*
 * Spins a pickup around a chosen local axis. When isFirstAidBag is set, the pickup also pulses its
 * size up and down forever.
 */
using UnityEngine;

public class Rotate : MonoBehaviour 
{
	float AnimationScale = 1.3f;
	float AnimationSpeed = 0.5f;
	public bool isFirstAidBag;
	void Start () 
	{
		if(isFirstAidBag){
			// Scales to 1.3 times the starting scale over 0.5 s, then back again, repeating
			// without end.
			LeanTween.scale(this.gameObject,this.gameObject.transform.localScale * AnimationScale,AnimationSpeed).setLoopPingPong();
		}
	}
	
	void FixedUpdate ()
	{
		// Turns by 100 * deltaTime degrees each step, which is 100 degrees per second; inside
		// FixedUpdate, deltaTime is the fixed step. The ALL option turns about the (1,1,1)
		// diagonal.
		if(Direction == Directions.UP)
	    	transform.localRotation *= Quaternion.AngleAxis(100 * Time.deltaTime, Vector3.up);
		else if(Direction == Directions.DOWN)
	  		transform.localRotation *= Quaternion.AngleAxis(100 * Time.deltaTime, Vector3.down);
		else if(Direction == Directions.LEFT)
			transform.localRotation *= Quaternion.AngleAxis(100 * Time.deltaTime, Vector3.left);
		else if(Direction == Directions.RIGHT)
			transform.localRotation *= Quaternion.AngleAxis(100 * Time.deltaTime, Vector3.right);
		else if(Direction == Directions.FORWARD)
			transform.localRotation *= Quaternion.AngleAxis(100 * Time.deltaTime, Vector3.forward);
		else if(Direction == Directions.BACK)
			transform.localRotation *= Quaternion.AngleAxis(100 * Time.deltaTime, Vector3.back);
		else if(Direction == Directions.ALL)
			transform.localRotation *= Quaternion.AngleAxis(100 * Time.deltaTime, Vector3.one);
	}
	
	public Directions Direction;
	public enum Directions
	{
		UP,
		DOWN,
		LEFT,
		RIGHT,
		FORWARD,
		BACK,
		ALL
	}
}

/*
 * Makes the object grow and shrink its x and y scale between 1-limit and 1+limit, at intensity
 * units per second. Disabling the object resets the scale to 1.
 */
using UnityEngine;

public class ScaleAnimation : MonoBehaviour 
{
	private float scale;
	private float direction = -1;
	public float intensity = 1;
	public float limit = 1;
	
	void Start () 
	{
		scale = transform.localScale.x;
	}
	
	void Update () 
	{
		scale = scale + direction * intensity * Time.deltaTime;
		
		// Clamps the scale and reverses direction at each bound. For example, limit 0.2 keeps the
		// scale within 0.8 to 1.2.
		if(scale > 1+limit)
		{
			scale = 1+limit;
			direction = -1;
		} 
		else if(scale < 1-limit)
		{
			scale = 1-limit;
			direction = 1;
		}
		
		transform.localScale = new Vector3(scale, scale, 1);
	}
	
	void OnDisable()
	{
		transform.localScale = new Vector3(1,1,1);
	}
}

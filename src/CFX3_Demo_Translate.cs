/*
 * Start gives the object a random orientation, keeping only the axes where rotation is nonzero (by
 * default, z alone). Update then moves it along local axis at speed units per second.
 */
using UnityEngine;

public class CFX3_Demo_Translate : MonoBehaviour
{
	public bool gravity;
	public float speed = 30;
	public Vector3 rotation = Vector3.forward;
	public Vector3 axis = Vector3.forward;
	
	Vector3 dir;

	// Use this for initialization
	void Start()
	{
		dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f));
		dir.Scale(rotation);
		transform.localEulerAngles = dir;
	}
	
	// Update is called once per frame
	void Update()
	{
		transform.Translate(axis * speed * Time.deltaTime, Space.Self);
	}
}

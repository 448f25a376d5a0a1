/*
 * Every frame, sets the agent's destination to the target's current position.
 */
using UnityEngine;

public class AI : MonoBehaviour 
{
	public Transform target;
	public NavMeshAgent self;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		self.destination = target.transform.position;
		
	}
}

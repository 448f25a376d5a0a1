/*
 * Draws the patrol path in the editor: a white line between each consecutive pair of path objects
 * and a sphere on every point except the first.
 */
using UnityEngine;
using System.Collections.Generic;

public class PathGizmo : MonoBehaviour {
	public List<GameObject> path = new List<GameObject>();

	void Start () {
		
	}
	
	void Update () {
		
	}

	void OnDrawGizmos(){
		for(int i=0; i<path.Count; i++)
			{
					if (i>0)
			{
				Gizmos.color = Color.white;
				Gizmos.DrawSphere(path[i].transform.position,0.2f);
				Gizmos.DrawLine(path[i-1].transform.position,path[i].transform.position);
			}
		}
	}
}

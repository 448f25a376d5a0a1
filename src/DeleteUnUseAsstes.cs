/*
 * Destroys its own game object 2.5 seconds after Start through a delayed Invoke by method name.
 */
using UnityEngine;

public class DeleteUnUseAsstes : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke ("DeleteMe", 2.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void DeleteMe()
	{
		Destroy (gameObject);
	}
}

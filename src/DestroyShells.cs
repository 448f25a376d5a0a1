/*
 * Destroys its own object one second after Start.
 */
using UnityEngine;

public class DestroyShells : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Invoke ("DestroyMe", 1f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Public, so it can also be called to remove the object at once.
	/// </summary>
	public void DestroyMe(){
		Destroy (gameObject);
	}
}

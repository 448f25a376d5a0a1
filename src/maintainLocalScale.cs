using UnityEngine;

public class maintainLocalScale : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.localScale = new Vector3 (2.4f,2.4f,2.4f);// so we can maintain his scale constant (we dont want him to become smaller cause enemy is smaller     
	}
}

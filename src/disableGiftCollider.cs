using UnityEngine;
public class disableGiftCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Constants.gotGift) {
			Destroy (gameObject);
		}
	}
}

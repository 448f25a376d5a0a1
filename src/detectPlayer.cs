using UnityEngine;

public class detectPlayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag (Constants.playerCentrePoint)) {
			if (Constants.startWalking) {
				Constants.startWalking = false;
			}
		}
	}
}

using UnityEngine;

public class enemySightDetection : MonoBehaviour {
	public EnemyPetrol petrol;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER)) {
			petrol.CallOnTriggerEnter (other);
		}
	}
}

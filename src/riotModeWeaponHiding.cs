using UnityEngine;

public class riotModeWeaponHiding : MonoBehaviour {

    private bool firsttime = true;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}

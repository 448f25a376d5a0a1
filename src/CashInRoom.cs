/*
 * Its lifecycle callbacks and its public lockDoor and setAnimation methods all have empty bodies,
 * so calling them changes nothing.
 */
using UnityEngine;

public class CashInRoom : MonoBehaviour {

	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void lockDoor()
    {
    }

    public void setAnimation()
    {
    }
}

/*
 * Turns on the box collider and the GiftMachine component only when Constants.Selected_Level is 7;
 * in other levels both keep their scene settings.
 */
using UnityEngine;


public class EnableConveyerBelt : MonoBehaviour {

    public BoxCollider collider;
    public GiftMachine giftMachine;
    // Use this for initialization
    void Start () {
        if (Constants.Selected_Level == 7)
        {
            collider.enabled = true;
            giftMachine.enabled = true;
        }
    }

    // Update is called once per frame
    void Update () {
	
	}
}

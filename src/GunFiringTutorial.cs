/*
 * Sets the shared gunFireTutorial value to 1 whenever the player-tagged object enters this
 * trigger.
 */
using UnityEngine;

public class GunFiringTutorial : MonoBehaviour {

  public GunFiringTutorial()
  {}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

  void OnTriggerEnter(Collider col)
  {
    if(col.gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER))
    {
      Constants.gunFireTutorial = 1;

    }
  }
}

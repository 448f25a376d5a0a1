/*
 * Each frame measures the distance to the player-tagged object found at Start, and whenever it is
 * over 5 units, tweens this object's local Y to 1 over one second.
 */
using UnityEngine;

public class doorslidingscript : MonoBehaviour {
	public GameObject target;
    private float DistanceFromPlayer;
	void Start () {
        target = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
        DistanceFromPlayer = Vector3.Distance(this.gameObject.transform.position, target.transform.position);
    }
	
	// Update is called once per frame
	void Update () {
        DistanceFromPlayer = Vector3.Distance(this.gameObject.transform.position, target.transform.position);
        if (DistanceFromPlayer > 5f)
        {
            LeanTween.moveLocalY(this.gameObject, 1.0f, 1.0f);
        }
}
}

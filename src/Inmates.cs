/*
 * Gives one inmate a random animation state and can fix its cell door in place through physics
 * constraints.
 */
using UnityEngine;

public class Inmates : MonoBehaviour {
    public GameObject door;
    public Animator anim;
    /// <summary>
    /// Holds the last rolled state, either 1 or 2.
    /// </summary>
    public int x;

	// Use this for initialization
	void Start () {

        setAnimation();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void lockDoor()
    {
        if (door != null)
        {
            // Freezing every position and rotation axis keeps the door's rigidbody from being
            // pushed; the door must have a Rigidbody.
            door.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
        }
    }

    public void setAnimation()
    {
        // The exclusive maximum means this picks 1 or 2.
        x = UnityEngine.Random.Range(1, 3);
        anim.SetInteger("State", x);
    }
}

/*
 * Counts hammer or rod hits on a wall piece, playing a sound and spawning a particle effect at the
 * first contact point for each hit. Once its strength is used up, the piece is released to
 * physics.
 */
using UnityEngine;

public class Wallbreak : MonoBehaviour {
    GameObject Effect;
    AudioSource wall_break_sound;
    private float Wall_Strenght = 3; // how much hit's it takes to accept.
	// Use this for initialization
	void Start () {
        wall_break_sound = GameObject.FindGameObjectWithTag("WallBreakSound").GetComponent<AudioSource>();
        gameObject.GetComponent<Rigidbody>().inertiaTensor = new Vector3(1, 1, 1);
        Effect = (GameObject)Resources.Load("particleEffects/HammerEffect", typeof(GameObject));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void FixedUpdate()
    {
    }


    void OnCollisionEnter(Collision col)
    {
        // The check runs before the hit is counted, so with strength 3 the piece turns
        // non-kinematic on the first collision after the third hit, from any object.
        if(Wall_Strenght<=0)
        {
            gameObject.GetComponent<Rigidbody>().isKinematic = false;
            gameObject.GetComponent<Wallbreak>().enabled = false;
        }

        if (col.collider.gameObject.tag == Constants.TANK3D_TAG_HAMMER || col.collider.gameObject.tag == Constants.TANK3D_TAG_ROD)
        {
            wall_break_sound.Play();
            GameObject goToSpawn = Instantiate(Effect) as GameObject;
            goToSpawn.transform.position = col.contacts[0].point;
            Wall_Strenght--;
        }
    }
}

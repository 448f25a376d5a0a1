/*
 * Counts hammer or rod collisions against a locker and plays a hit sound for each one. Once five
 * such hits have brought the strength to zero, the next collision of any kind plays a second
 * sound, spawns a copy of gems just left of the locker and disables this script.
 */
using UnityEngine;

public class LockerBreak : MonoBehaviour {

    private GameObject Effect;
    private float Locker_Strenght = 5.0f;
    private AudioSource lock_break_sound;
    private AudioSource lock_break_sound2;
    public GameObject gems;
    public bool firsttime;
    public HintsSerialActivation hint_activation;
    
    // Use this for initialization
    void Start () {
        // Both sounds come from the first and second AudioSource on the object tagged
        // LockBreakSound, so that object needs at least two.
        lock_break_sound = GameObject.FindGameObjectWithTag("LockBreakSound").GetComponents<AudioSource>()[0];
        lock_break_sound2 = GameObject.FindGameObjectWithTag("LockBreakSound").GetComponents<AudioSource>()[1];
        gameObject.GetComponent<Rigidbody>().inertiaTensor = new Vector3(1,1, 1);
    }
	
	// Update is called once per frame
	void Update () {

	}

    void FixedUpdate() {
        
    }

    void OnCollisionEnter(Collision col) {
        if (Locker_Strenght == 0 && enabled)
        {
            lock_break_sound2.Play();

            GameObject gem_inst = Instantiate(gems);
            gem_inst.transform.position = transform.position + new Vector3(-0.3f, 0, 0);
            gem_inst.SetActive(true);

            gameObject.GetComponent<LockerBreak>().enabled = false;
        }
        if (col.collider.gameObject.tag == Constants.TANK3D_TAG_HAMMER || col.collider.gameObject.tag == Constants.TANK3D_TAG_ROD)
        {
            if (lock_break_sound != null)
            {
                lock_break_sound.Play();
            }
            Locker_Strenght--;

        }
    }

}

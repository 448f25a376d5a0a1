/*
 * Counts hammer-prop hits on a door and breaks it once HitCount is reached. The object's tag picks
 * the effect: hammer doors play wood particles and animate open, and glass doors crack and then
 * vanish.
 */
using UnityEngine;

public class DoorBreakwithHammerhit : MonoBehaviour {

    public AudioClip audi;
	private int Count;
	public int HitCount;
	public ParticleSystem WoodenDoorBreakEffect;
	public GameObject CrackedEffect1;
	public GameObject CrackedEffect2;
	Animator DoorAnim;
	
	void Start () {
		DoorAnim=gameObject.GetComponent<Animator>();
	}
	
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == Constants.TANK3D_TAG_HAMMER_Prop)
        {

            if (this.tag == Constants.HammerDoor)
            {
                WoodenDoorBreakEffect.Play();
            }
            Count++;
            AudioSource.PlayClipAtPoint(audi, gameObject.transform.position);

            // With HitCount 3, hit one gives 3-1=2 and shows CrackedEffect1, hit two gives 1 and
            // shows CrackedEffect2, and hit three reaches Count 3 and breaks the door.
            if (HitCount - Count == 2 && this.tag == Constants.GlassDoor)
            {
                CrackedEffect1.SetActive(true);
            }
            if (HitCount - Count == 1 && this.tag == Constants.GlassDoor)
            {
                CrackedEffect2.SetActive(true);
            }

            if (Count >= HitCount)
            {
                if (this.tag == Constants.HammerDoor)
                {
                    DoorAnim.SetBool("OpenDoor", true);
                }
                else if (this.tag == Constants.GlassDoor)
                {
                    gameObject.SetActive(false);
                }
                // ~FreezeAll clears every freeze bit, releasing the rigidbody.
                GetComponent<Rigidbody>().constraints = ~RigidbodyConstraints.FreezeAll;


                // Only trigger box colliders are turned off, so further hammer hits stop counting
                // while solid boxes keep colliding.
                BoxCollider[] Boxes = GetComponents<BoxCollider>();
                foreach (BoxCollider B in Boxes)
                {
                    if (B.isTrigger)
                    {
                        B.enabled = false;
                    }

                }

            }
        }
    }
}

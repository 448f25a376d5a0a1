using UnityEngine;

// Door that is released to move when a guard runs into it
public class Door : MonoBehaviour
{
    private bool is_guard_collide;                  // Flag for guard collide with door

    public Collider wall;           // wall which ignore the door collider
    public Collider wall2;

    void Start()
    {
        if(wall != null)
        Physics.IgnoreCollision(wall, GetComponent<Collider>()); // ignore the door collision with wall
        if (wall2 != null)
            Physics.IgnoreCollision(wall2, GetComponent<Collider>());
    }

    void Update()
    {

    }

    void FixedUpdate()
    {

    }
    void OnCollisionEnter(Collision col)
    {
      
            if (!is_guard_collide)
            {
                // if character is enemy
                if (col.collider.gameObject.tag == Constants.TANK3D_TAG_ENEMY)
                {
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None; // door will move forward
                    is_guard_collide = true; // guard collider has been hit with door
                }
            }
       
    }
}

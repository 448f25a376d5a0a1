/*
 * While a key is equipped and the player is inside this door's trigger, gives the player's
 * controller this object as the door to unlock and sets the shared door flag. Leaving the trigger
 * clears both.
 */
using UnityEngine;

public class KeyAndLockPick : MonoBehaviour
{
    public bool is_PlayerCollide;

    void Start ()
    {
        
    }
    
    void Update ()
    {
        
    }

    void OnTriggerStay(Collider col)
    {
        // The flag stops this setup from repeating on every stay callback until the player exits.
        if (Constants.KeyEquipped && !this.is_PlayerCollide)
        {
            if (col.gameObject.tag == Constants.TANK3D_TAG_PLAYER)
            {
                this.is_PlayerCollide = true;
                col.gameObject.GetComponent<Controller3DExample>().DoorToUnlock = this.gameObject;
                Constants.InDoorCollider = true;
            }
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == Constants.TANK3D_TAG_PLAYER)
        {
            this.is_PlayerCollide = false;
            col.gameObject.GetComponent<Controller3DExample>().DoorToUnlock = null;
            Constants.InDoorCollider = false;
        }
    }
}

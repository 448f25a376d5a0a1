using UnityEngine;

 
public class DoorUnlocking : MonoBehaviour
{
    float distance;
    public GameObject player;           // player game object reference

    public GameObject PlayerPartner;    // pass player reference
    public AudioSource DoorOpened;      // audio clip reference of door opening sound
    public TextMesh DoorUnlockedText;   // door unlocking textmesh reference
    public TextMesh No_of_key;          // door unlocking textmesh key remain status reference
    void Start()
    {
        // scale in out transform animation
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1.1f, 1.1f, 1.1f), "time", 0.5f, "islocal", true, "isloop", true, "looptype", iTween.LoopType.pingPong));
           
    }

    void playSound(AudioClip sound) // plays audio
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
    }

    void Update()
    {

        if (No_of_key != null)
        {
            // updates key remain status
            No_of_key.text = Constants.NoOfKeys.ToString();
        }
    }


    // fuction which controlls door opening when open door button has been clicked on Button panel "KeyRelated" which is used for door open with keys.
    public void OpenTheDoor()
    {

        distance = Vector3.Distance(GameObject.FindGameObjectWithTag("LockedDoor").GetComponent<Transform>().position, player.transform.position); // gets distance between playe and closet LockedDoor for door opening

        if (Constants.InDoorCollider) // flag for player in between door collider
        {
            Constants.InDoorCollider = false; // resetting flag
            Constants.NoOfKeys--; // decreases key count
            if (!DoorUnlockedText.gameObject.activeSelf) // activating door unlocked text
            {
                DoorUnlockedText.gameObject.SetActive(true);
                Invoke("HideDoorUnlocked", 2); // fuction invokes to deactive door unlocked status
            }
            DoorOpened.Play(); // play sound

            GameObject[] Doors = GameObject.FindGameObjectsWithTag("LockedDoor"); // find all lockedDoor tag objects
            foreach (GameObject Door in Doors)
            {
                if (Door.GetComponent<keyPopup>().Destroyable)
                {
                    Door.SetActive(false); // destroying door
                }
            }
            if (Constants.NoOfKeys <= 0)
            {
                gameObject.SetActive(false); // locked door has zero key then off the locked door interface
            }

            Constants.DoorOpened = true; // flag for after door opening
            PlayerPartner.GetComponent<NavMeshAgent>().enabled = true; // agent search path to reach destination
            PlayerPartner.GetComponent<civillanCinematics>().ismovingPartnerLevel = true; // flags for helper moving towards the gate or door

            if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT && Constants.Selected_Level == 7)
            {
                GameObject.FindGameObjectWithTag("Level7").GetComponent<level7EscapePoint>().EnableEscapePoint(); // enabling escape point
            }
        }
    }

    void HideDoorUnlocked() // invoked fuction for disabling door unlockstatus
    {
        DoorUnlockedText.gameObject.SetActive(false);
    }
}

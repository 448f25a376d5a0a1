/*
 * While the player stays in this trigger, sets its Controller3DExample flag is_sink_in_hand and
 * passes this object as sinktohide. Leaving clears only the flag, so sinktohide still points here.
 */
using UnityEngine;

// Controlls disassemble sink parts
public class Disassamble_Sink : MonoBehaviour
{

    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
      
    }
    void OnTriggerStay(Collider other)
    {
            if(other.gameObject.tag == Constants.TANK3D_TAG_PLAYER)
            {
                other.gameObject.GetComponent<Controller3DExample>().is_sink_in_hand = true;
                other.gameObject.GetComponent<Controller3DExample>().sinktohide = gameObject;
            }
    }
    void OnTriggerExit(Collider other)
    {
            if (other.gameObject.tag == Constants.TANK3D_TAG_PLAYER)
            {
                other.gameObject.GetComponent<Controller3DExample>().is_sink_in_hand = false;
            }
        
    }
}

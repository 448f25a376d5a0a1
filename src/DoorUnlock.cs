/*
 * One second after start, compares the selected level with each entry in levels. A match freezes
 * the door's rigidbody. When no entry matches, every trigger BoxCollider here is disabled. An empty
 * levels array changes nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoorUnlock : MonoBehaviour
{

    public int[] levels;
    // Use this for initialization
    IEnumerator Start()
    {
        yield return new WaitForSeconds(1.0f);
        for (int i=0;i<levels.Length;i++) {
            if (Constants.Selected_Level == levels[i])
            {
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            }
            else if (System.Array.IndexOf(levels, Constants.Selected_Level) < 0)
            {
                BoxCollider[] triggers= GetComponents<BoxCollider>();
                foreach ( BoxCollider trigger in triggers) { 
                    if (trigger.isTrigger)
                    {
                        trigger.enabled = false;
                        continue;
                    }
                }
               
            }
        }
    }
}

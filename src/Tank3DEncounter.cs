/*
 * Reports the player tank's first entry into this trigger. A collider tagged PlayerTank raises the
 * static OnTankEncounter with this Id, and the component then disables itself, so the enabled
 * check ignores later entries.
 */
using UnityEngine;
using System;

public class Tank3DEncounter : MonoBehaviour
{
    #region fields

    public int Id;
    public static Action<int> OnTankEncounter;
    #endregion
    #region initialization
    
    
    // Use this for initialization
    void Start()
    {
        
    }

    #endregion
    #region update
    // Update is called once per frame
    void Update()
    {

    }
    #endregion

    #region method

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("PlayerTank") && enabled)
        {
            if (OnTankEncounter != null)
            {
                OnTankEncounter(Id);
            }
            enabled = false;
        }
    }

    void OnTriggerExit(Collider other)
    {
        
    }
    void OnTriggerStay(Collider other)
    {
        
    }
    #endregion
}

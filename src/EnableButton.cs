/*
 * Runs a one-time axe tutorial and toggles an axe button near triggers. Start launches it only
 * when the tutorial is enabled, the level is Constants.AxeTutorial, and the saved flag is not 1.
 * The coroutine waits on the shared Constants.AxeTutorialInc counter, which this script only
 * resets. At 2 it shows the hand hint, jams the joystick, hides the listed buttons and turns the
 * player to the tree. At 3 it triggers the hammer and restores the buttons, and StartHammer later
 * cuts the tree and frees the spear.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnableButton : MonoBehaviour
{
    public GameObject axeButton;
    public GameObject treeUpperPortion;
    public GameObject spear;
    public GameObject AxeTutorialHand;
    public GameObject TutorialTree;
    public GameObject AxeTutorialColliders;
    public GameObject[] AxeTutorialDisableButtonList;
    public bool goForAxeTutorial;
    public bool axe;
    public Animator playerAnimator;
    int hintWait = 2;
    int buttonWait = 3;
    
    void Start()
    {
        if (goForAxeTutorial && Constants.Selected_Level == Constants.AxeTutorial && PreferenceManager.getAxeTutorial() != 1)
        {            
            StartCoroutine(AxeTutorial());
        }
    }
    
    IEnumerator AxeTutorial()
    {
        // Reset first so that old increments cannot skip the waits below.
        Constants.AxeTutorialInc = 0;
        if(AxeTutorialColliders != null)
        {
            AxeTutorialColliders.SetActive(true);
        }        

        yield return new WaitForSeconds(3);
        // The player is found by tag once, after the three-second delay, and reused for the rest
        // of the run.
        GameObject player = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);

        while (Constants.AxeTutorialInc < hintWait)
        {
            yield return new WaitForSeconds(1);
        }

        AxeTutorialHand.SetActive(true);

        for (int i = 0; i < 10; i++)
        {
            player.GetComponent<Controller3DExample>().JamJoystick = true;                
        }

        for (int i = 0; i < AxeTutorialDisableButtonList.Length; i++)
        {
            AxeTutorialDisableButtonList[i].SetActive(false);
        }
        
        Vector3 DirectionOfTree = (player.transform.localEulerAngles);
        for (int i = 0; i < 20; i++)
        {            
            player.transform.LookAt(TutorialTree.transform);
            yield return new WaitForEndOfFrame();
        }

        // The counter is polled once a second, so the hammer can start up to a second after the
        // counter reaches 3.
        while (Constants.AxeTutorialInc < buttonWait)
        {            
            yield return new WaitForSeconds(1);            
        }
        player.transform.LookAt(TutorialTree.transform);
        player.GetComponent<Animator>().SetTrigger("hammer");
        // StartHammer runs on its own. This method carries on at once, restoring the buttons and
        // recording completion through PreferenceManager while the hammer sequence is still
        // playing.
        StartCoroutine(StartHammer());
        if(AxeTutorialColliders != null)
        {
            AxeTutorialColliders.SetActive(false);
        }
        for (int i = 0; i < AxeTutorialDisableButtonList.Length; i++)
        {
            AxeTutorialDisableButtonList[i].SetActive(true);
        }

        AxeTutorialHand.SetActive(false);
        PreferenceManager.setAxeTutorial();
        
    }
    
    IEnumerator StartHammer()
    {
        // Waits 1.5 seconds after the hammer trigger, then keeps the player facing the tree for 30
        // more frames before the tree is cut.
        yield return new WaitForSeconds(1.5f);
        GameObject player = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);        
        for (int i = 0; i < 30; i++)
        {           
            player.transform.LookAt(TutorialTree.transform);
            yield return new WaitForEndOfFrame();
        }
        player.GetComponent<Animator>().SetTrigger("hammerOff");
        treeUpperPortion.SetActive(false);
        spear.SetActive(true);
        // Unparenting keeps the spear in the scene on its own, apart from the object it was placed
        // under.
        spear.transform.parent = null;
        player.GetComponent<Controller3DExample>().JamJoystick = false;
    }


    void OnTriggerEnter(Collider other)
    {
        // Only triggers with axe set react. The button appears when the player enters and hides
        // again on exit.
        if (other.gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER) && axe)
        {
            axeButton.SetActive(true);  
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag(Constants.TANK3D_TAG_PLAYER) && axe)
        {
            axeButton.SetActive(false);
        }
    }
}

/*
 * A player-tagged collision locks that object's joystick, plays the open-vault animation, turns
 * the camera away from its Follow script and triggers the vault animator 4 seconds later.
 * OpenDoorEvent waits 4.5 seconds, swings the door over 200 frames and unlocks the joystick. On
 * the bank level it also starts the timer once, the alarm and a flashing light.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class OpenVault : MonoBehaviour
{

    public Animator playerAnimator;
    public Animator vaultAnimator;
    public GameObject vault;
    Collision collider;
    public GameObject CAM;
    bool lookAtVault;
    public HudScript HUD;
    public GameObject timer;
    public Light light;
    public AudioSource bankAlerm;

    // Casino 
    public GameObject bankBombTarget;
    public GameObject player;
    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {
        if (lookAtVault)
        {
            collider.gameObject.transform.localPosition = new Vector3(-32f, -0.3f, 31f);  
        }
    }

    public void PlayAnim()
    {
        vaultAnimator.SetTrigger("open");
    }

    public void OpenDoorEvent()
    {
        StartCoroutine(OpenDoor());
    }

    public IEnumerator OpenDoor()
    {
        yield return new WaitForSeconds(4.5f);
        // Each of the 200 frames moves the z angle by a deltaTime fraction toward 100 degrees, and
        // LerpAngle takes the shorter way round. At 60 fps about 3.5% of the gap remains at the
        // end, so the door stops near 100 degrees, not exactly on it.
        for (int i = 0; i < 200; i++)
        {
            float wantedLowerRot = Mathf.LerpAngle(vault.transform.localEulerAngles.z, 100f, Time.deltaTime);
            
            vault.transform.localEulerAngles = new Vector3(vault.transform.localEulerAngles.x, vault.transform.localEulerAngles.y, wantedLowerRot);
            yield return new WaitForEndOfFrame();
        }

        // collider stays null if the door sequence runs before any player collision.
        if (collider != null)
        {
            collider.gameObject.GetComponent<Controller3DExample>().JamJoystick = false;
        }
        lookAtVault = false;
        if (Constants.Selected_Level == Constants.bankLevel)
        {
            // Constants.isTimerShown is static, so while it stays true the timer starts only once
            // across every OpenVault instance.
            if (!Constants.isTimerShown)
            {
                Constants.isTimerShown = true;
                timer.SetActive(true);
                StartCoroutine(HUD.startTimer());
            }
            bankAlerm.Play();
            // AlertLight loops forever and ends only when this object is deactivated or destroyed.
            StartCoroutine(AlertLight());
        }
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER))
        {
            // The collider is disabled first so later contacts cannot restart the sequence.
            gameObject.GetComponent<Collider>().enabled = false;
            collider = col;
            col.gameObject.GetComponent<Controller3DExample>().JamJoystick = true;
            
            PlayerOpenVault();         
            
            Invoke("PlayAnim", 4f);
            // The bank level turns the camera 100 degrees; any other level turns it 180.
            if (Constants.Selected_Level == Constants.bankLevel)
            {
                StartCoroutine(RotateCam());
            }
            else
            {
                StartCoroutine(RotateCasenoCam());
            }
            
        }
    }

    /// <summary>
    /// Uses the assigned player field, so it does not depend on an earlier collision.
    /// </summary>
    public void MovePlayerToPlaceBomb()
    {
        player.GetComponent<Controller3DExample>().JamJoystick = true;
        playerAnimator.SetTrigger("bombPlant");
    }

    private void PlayerOpenVault()
    {
        playerAnimator.SetTrigger("openVault");
    }

    public IEnumerator RotateCam()
    {
        CAM.GetComponent<Follow>().enabled = false;
        yield return new WaitForSeconds(3);
        for(int i=0;i<100;i++)
        {
            // One degree per frame about the camera's local down axis; Follow resumes one second
            // after the turn ends.
            CAM.transform.Rotate(Vector3.down*1f);
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForSeconds(1f);
        CAM.GetComponent<Follow>().enabled = true;
    }

    public IEnumerator RotateCasenoCam()
    {

        CAM.GetComponent<Follow>().enabled = false;
        yield return new WaitForSeconds(3);
        for (int i = 0; i < 180; i++)
        {
            CAM.transform.Rotate(Vector3.down * 1f);
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForSeconds(1f);
        CAM.GetComponent<Follow>().enabled = true;
    }

    public IEnumerator AlertLight() {
        while (true)
        {
            light.color = Color.white;
            yield return new WaitForSeconds(1f);
            light.color = Color.red;
            yield return new WaitForSeconds(1f);
        }
    }

}

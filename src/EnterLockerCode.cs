/*
 * Drives a four-digit keypad: each press shows its digit, appends it to a string and parses that
 * string as a number. After the fourth digit the number is compared with Constants.doorCode. A
 * match frees the door's Rigidbody and swings the door open, while a miss flashes the digits and
 * lowers the tries count shown on screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class EnterLockerCode : MonoBehaviour
{
    int enteredCode;
    int enterNum = 0;
    public Text[] enterCode; //hold the 4 number for the logical decision
    string enteredDigits;

    public Image status;
    public Sprite correctStatus;
    public Sprite wrongStatus;

    public GameObject digits;
    public int remainTries;
    public Text totalTries;
    public GameObject codeEnterUI;

    public GameObject door;
    public AudioSource rightCode;
    public AudioSource wrongCode;
    void Start()
    {
    
    }

    void Update()
    {

    }

    public void EnterCode(string number)
    {
        if (enterNum == 0 && enteredDigits != null) return; // a wrong code is still blinking
        enterCode[enterNum].text = number;
        enterNum++;
        enteredDigits += number;
        // Leading zeros are lost in the parse, so the presses 0, 4, 2, 7 give 427, and only a
        // doorCode of 427 matches.
        enteredCode = System.Convert.ToInt32(enteredDigits);
        CheckCode();
    }

    public void CloseUI()
    {
        codeEnterUI.SetActive(false);
        enterNum = 0;
        // Clearing the string makes the next entry start fresh instead of appending to the old
        // digits.
        enteredDigits = null;
        for (int i=0; i < 4; i++)
        {
            enterCode[i].text = "0";
        }
    }

    void CheckCode()
    {
        if (enterNum == 4)
        {
            if (enteredCode == Constants.doorCode)
            {
                rightCode.Play();
                status.sprite = correctStatus;
                codeEnterUI.SetActive(false);
                door.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                StartCoroutine(OpenDoor());
            }
            else
            {
                // Resetting at once restarts the digit count; the text and the string are cleared
                // later in WrongEnter, and until then EnterCode takes no digits.
                enterNum = 0;
                wrongCode.Play();
                StartCoroutine(WrongEnter());
            }
        }
    }

    IEnumerator OpenDoor()
    {
        yield return new WaitForSeconds(1);
        for (int i = 0; i < 200; i++)
        {
            Vector3 RotationVector = door.transform.localEulerAngles;
            // Taking 1 degree off z each frame for 200 frames turns the door 200 degrees about its
            // local z axis.
            RotationVector.z -= 1f;
            door.transform.localEulerAngles = RotationVector;

            yield return new WaitForEndOfFrame();
        }
    }

    IEnumerator WrongEnter()
    {
        for(int i=0; i<4; i++)
        {
            enterCode[i].color = Color.red;
        }

        // Five off-and-on blinks of 0.3 plus 0.1 seconds take two seconds in all.
        for (int j = 0; j < 5; j++)
        {
            digits.SetActive(false);
            yield return new WaitForSeconds(0.3f);

            digits.SetActive(true);
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForEndOfFrame();

        for (int j = 0; j < 4; j++)
        {
            enterCode[j].color = Color.green;
        }
        yield return new WaitForEndOfFrame();

        for (int i=0; i<4; i++)
        {
            enterCode[i].text = "0";
        }
        enterNum = 0;
        enteredDigits = null;

        // The tries count is kept in the on-screen text and read back each time. From 3 it drops
        // to 2, but at 1 it stays at 1.
        remainTries = System.Convert.ToInt32(totalTries.text);
        if (remainTries > 1)
        {
            remainTries--;
            totalTries.text = remainTries.ToString();
        }
        else
        {
            int random = UnityEngine.Random.Range(1, 3);//1,2
        }

    }



}

/*
 * Runs a pick-up-and-deliver sequence for a waste basket. Entering a "basket" trigger takes the
 * basket into the player's hands. Entering the principal's trigger after that
 * (Constants.isBasketPic set) turns the camera pivot, fixes JamJoystick and starts the put-on-head
 * animation. SetBasketOnPrinciple needs the principleBasket and principleAgent stored at that
 * second contact, so it can only run after it. It then moves the basket onto the principal, sends
 * the principal walking, raises every enemy's runThreshold and restores the firing joystick.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/**
 * Controls the objective of putting a waste basket on the principal's head.
 **/ 
public class BasketThrow : MonoBehaviour {
	
	private GameObject GuidingArrow;
	/// <summary>
	/// Loop flag for RotatePlayerCam; it is cleared when the angle lands within one degree of the
	/// target and set back to true after the loop, so the next rotation can run.
	/// </summary>
	private bool lerpCoBool = true;
	/// <summary>
	/// RotatePlayerCam exits at once while this is false.
	/// </summary>
	private bool lockBool = true;
	public bool isTable;
	
	public GameObject Basket;
	public GameObject playerHand;

	public GameObject principle;
	Animator principleAnim;
	public GameObject principleTarget;
	public NavMeshAgent principleAgent;
	public GameObject playerCam;

	public AudioSource trashSFX;
	public GameObject hint;
	PrincipleBasketOnHead principleBasket;
	public int hintCount;


	/// <summary>
	/// Sets the height of the player's guide arrow and shows or hides the firing joystick: 4.89
	/// with the joystick hidden on pickup, -256 with it shown on delivery.
	/// </summary>
	void ChangeGuidingArrow(float y_pos, bool firingJoystick)
    {
        GameObject stickman = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
        GuidingArrow = stickman.GetComponent<StickManEscape>().ArrowObject;
        if (GuidingArrow != null)
        {
            Vector3 t = GuidingArrow.transform.localPosition;
            GuidingArrow.transform.localPosition = new Vector3(t.x, y_pos, t.z);
        }
        if (stickman)
        {
            stickman.GetComponent<StickManEscape>().firingJoystick.SetActive(firingJoystick);
        }
    }

	void OnTriggerEnter(Collider other)
	{
        #region Objective waste basket selection Portion

        if (other.CompareTag("basket"))
		{
			// Disabling the basket's collider stops a second pickup from the same basket.
			other.gameObject.GetComponent<Collider>().enabled = false;
            gameObject.GetComponent<Animator>().SetTrigger("basketPickUp");
			Basket = other.gameObject;
                ChangeGuidingArrow(4.89f, false);
                Constants.isBasketPic=true;
            HintOn();
		}

        #endregion

		// Only counts once a basket is held; the principal's collider is disabled below, so this
		// fires once per principal.
		if (other.CompareTag("principle")&&Constants.isBasketPic)
		{
			StartCoroutine(RotatePlayerCam(90));
			// Stays true until SetBasketOnPrinciple sets it back to false.
			GetComponent<Controller3DExample>().JamJoystick=true;
			transform.LookAt(other.gameObject.transform);

			other.GetComponent<Collider>().enabled = false;
            // "default" is set before "putBasketOnHead" so both triggers are queued in that order.
            gameObject.GetComponent<Animator>().SetTrigger("default");
            gameObject.GetComponent<Animator>().SetTrigger("putBasketOnHead");

			principleBasket = other.gameObject.GetComponent<PrincipleBasketOnHead>();
            principleAgent = other.gameObject.GetComponent<NavMeshAgent>();
		}

		// Counted only on level 5; the second entry hides the hint, and later entries (3, 4, ...)
		// never equal 2 again.
		if(other.CompareTag("Hint")&&Constants.Selected_Level==5)
		{
			hintCount++;
			if(hintCount==2)
			{
				HintOff();
			}

		}
	}

	 public IEnumerator RotatePlayerCam(float targetAngle)
     {
		 if(!lockBool)
		 {
			 yield break;
			}
         GameObject CameraPivot = GameObject.FindGameObjectWithTag("CameraPivot");
         while (lerpCoBool)
         {
             Vector3 _Angles = CameraPivot.transform.eulerAngles;
             // Using Time.deltaTime as the lerp fraction eases out; at 60 fps (t≈0.0167), turning
             // from 0 toward 90 first moves about 1.5 degrees, with smaller steps after.
             _Angles = new Vector3(_Angles.x, Mathf.LerpAngle(_Angles.y, targetAngle, Time.deltaTime), _Angles.z);
             CameraPivot.transform.eulerAngles = _Angles;
             Vector3 _AnglesNumber = CameraPivot.transform.eulerAngles;
             // The loop ends once y lies within targetAngle ±1.
             if ((_AnglesNumber.y >= (targetAngle - 1)) && (CameraPivot.transform.eulerAngles.y <= (targetAngle + 1)))
             {

                 lerpCoBool = false;
             }
             yield return new WaitForEndOfFrame();

         }
		 lerpCoBool=true;

     }

     public void DelayRoate() // calling from Animation event triggers to rotate the camera after completion of mop walking
     {
         StartCoroutine(RotatePlayerCam(0));
     }
	
	public void SetBasketOnPrinciple()
    {
        trashSFX.Play();
        // Parenting keeps world position, then the basket is snapped to the principal's
        // "BasketPos" child.
        Basket.transform.SetParent(principleBasket.parent.transform,true);
        Basket.transform.position = principleBasket.parent.transform.FindChild("BasketPos").transform.position;
        Basket.transform.localRotation = principleBasket.parent.transform.FindChild("BasketPos").transform.localRotation;

        GetComponent<Controller3DExample>().JamJoystick = false;
        principleAgent.SetDestination(principleTarget.transform.position);
        principleBasket.anim.SetTrigger("blindWalk");

		// Started on this component, so the endless help loop lives with this object.
		StartCoroutine(principleBasket.PlayHelpWithDelay());

        /**
         * When the basket puts on principle head, enemies will start alert.
         **/ 
        GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
        foreach (GameObject enemy in enemies)
        {
            enemy.GetComponent<AIController>().runThreshold = 20;
        }
        ChangeGuidingArrow(-256f, true);
    }

	public void SetBasketPos()
	{
		Basket.transform.position = playerHand.transform.FindChild("basketPos").transform.position;
		Basket.transform.localRotation = playerHand.transform.FindChild("basketPos").transform.localRotation;
	}
	public void PlayerHandStillAnim()
	{
		gameObject.GetComponent<Animator>().SetTrigger("basketOnHead");
		// SetBasketPos runs 0.5 s after the "basketOnHead" trigger, snapping the basket to the
		// hand's "basketPos" child.
		Invoke("SetBasketPos",0.5f);
	}
	public void ChangeBasketParent()
	{
		Basket.transform.SetParent(playerHand.transform,true);
	}

	public void HintOff()  // On trigger off the hint 
	{
		hint.SetActive(false);
	}
	public void HintOn() // On trigger enter the hint
	{
		hint.SetActive(true);
	}
}

/*
 * Makes a laser beam blink by switching its renderer and collider together on a timer. On the
 * must-die level, until a stored flag records it, a coroutine watches the player's distance.
 * Within 3 units it either stops the blinking and forces the collider on, or, when the tutorial
 * flag is 1, saves the flag and removes the beam.
 */
using UnityEngine;
using System.Collections;

public class DoneLaserBlinking : MonoBehaviour{
	public float onTime;
	public float offTime;
	/// <summary>
	/// Seconds since the last switch; SwitchBeam resets it.
	/// </summary>
	float timer;
	GameObject player;
    float dis;
    /// <summary>
    /// Becomes true when the collider has just been switched on.
    /// </summary>
    bool isActiveFire;
    GameObject[] forceFailFlameChild;

    //spawn laser position and rotation
    void Start()
    {
        if(Constants.Selected_Level == Constants.MustDieLevel)
        {
            // A stored value of 1 means the scripted death was already recorded, so the check is
            // skipped.
            if(PreferenceManager.getMustDie() != 1)
            {
                StartCoroutine(MustDieLevel());
            }
        }
    }

    IEnumerator MustDieLevel()
    {
        bool isAlive = true;

        while (isAlive)
        {
            if(player == null)
            {
                // The player is found by tag the first time and reused afterwards.
                player = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
            }

            dis = Vector3.Distance(player.transform.position, transform.position);
            // With tutorial flag 0 and the player closer than 3 units, the timings are zeroed and
            // this component is disabled so LateUpdate stops toggling. The coroutine keeps running
            // until isAlive ends the loop.
            if(Constants.playerDieFromLaserFirstTimeTutorial == 0 && dis < 3)
            {
                onTime = 0;
                offTime = 0;

                isAlive = false;

                GetComponent<DoneLaserBlinking>().enabled = false;
                GetComponent<Renderer>().enabled = true;
                GetComponent<Collider>().enabled = true;
                yield return null;
            }else if(Constants.playerDieFromLaserFirstTimeTutorial == 1 && dis < 3)
            {
                // Deactivating the object also stops this coroutine.
                PreferenceManager.setMustDie();
                gameObject.SetActive(false);
            }
            yield return new WaitForEndOfFrame();
        }
    }

	//toggle on\off
	void LateUpdate () {
		// With onTime 2 and offTime 1, the beam shows for 2 seconds, hides for 1 and repeats.
		timer += Time.deltaTime;

		if(GetComponent<Renderer> ().enabled == true && timer >= onTime)
        {
            SwitchBeam();
        }
		if(GetComponent<Renderer> ().enabled == false && timer >= offTime)
        {
			SwitchBeam();
		}  
	}

    private void SwitchBeam()
    {
        timer = 0;
        GetComponent<Renderer>().enabled = !GetComponent<Renderer>().enabled;
        // Reads the collider's state before flipping it; renderer and collider stay in step only
        // if they start in step.
        isActiveFire = !GetComponent<Collider>().enabled;
        GetComponent<Collider>().enabled = !GetComponent<Collider>().enabled;
    }

      
	
}

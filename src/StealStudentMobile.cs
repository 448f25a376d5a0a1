/*
 * On touching a "mobile" trigger, plays the steal animation if a Controller3DExample is present,
 * shows the player's own mobile and destroys the touched one.
 */
using UnityEngine;
/**
 * This script used for school level for stealing the mobile
 **/ 
public class StealStudentMobile : MonoBehaviour {
	Controller3DExample playerController;
	public GameObject playerMobile;
	void Start () {
		playerController = GetComponent<Controller3DExample>();
	}
	
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
    {
      
        #region Mobile pick to enable sound off the mobile
        if (col.gameObject.CompareTag("mobile"))
        {
            // Without a controller only the animation is skipped; the mobile swap still happens.
            if (playerController != null)
            {
                playerController.playerAnim.SetTrigger("stealMobile");
            }
            playerMobile.SetActive(true);
			Destroy(col.gameObject);
        }
        #endregion
      
      
    }
}

using UnityEngine;

public class GirlFriendFlower : MonoBehaviour {
	public GameObject flowerObj;
	public GameObject flowerPos;
	public GameObject flowerParent;
	public GameObject playerRePos;
	Animator playerAnim;
	Animator girlFriendAnim;
	NavMeshAgent playerAgent;
	public GameObject playerCam;
	public CameraFade camFade;
	public GameObject heartParticle;

	void Start () {
		playerAgent=GetComponent<NavMeshAgent>();
		playerAnim = GetComponent<Animator>();
	}
	
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
    {
        #region Flower pick for proposing the girl
        if (Constants.Selected_Level==Constants.flowerLevel&&col.gameObject.CompareTag(Constants.flowerTag))
        {
			col.GetComponent<Collider>().enabled = false;
            playerAnim.SetTrigger("flowerPickUp");
        }
        #endregion

        if (col.gameObject.CompareTag("girlFriend")) // on enter the girl friend trigger
        {
			HeartParticleOn(); // Shows heart particle on player hand
			col.gameObject.GetComponent<Collider>().enabled = false; // disables girl collider
			girlFriendAnim=col.gameObject.GetComponent<Animator>(); // getting gifl friend animator component
            playerAnim.SetTrigger("propose"); // animation trigger
        }

    }
	public void HeartParticleOn() // on activates hear ticle from player hand
    {
        heartParticle.SetActive(true);
    }
    public void HeartParticleOff() // off the heart particle 
    {
        heartParticle.SetActive(false);
    }

    public void PickFlower() // callback for flower pick to player hand
    {
        flowerObj.transform.SetParent(flowerParent.transform, true);
        flowerObj.transform.position = flowerPos.transform.position;
        flowerObj.transform.localRotation = flowerPos.transform.localRotation;

        Invoke("FadeIn",2f); // post player pick the flower invoke to fade in the camera
	}

    void FadeIn() 
	{
		camFade.StartFade(Color.black, 3); // this alpha fade out
        Invoke("EnterInGirlsHostel", 1.8f); // invoke fuction to repspawning the player
        Invoke("FadeOut", 3f); // post repsawning invoke the camera fade in
    }

    void FadeOut() // this alpha fade in
    {
        camFade.StartFade(Color.clear, 3); // Method to start the fade
    }

    void EnterInGirlsHostel() // repsawning the player
    {
        Vector3 _Angles = playerCam.transform.localEulerAngles; // rotating the eular angles of the camera
        _Angles = new Vector3(_Angles.x, 180, _Angles.z);
        playerCam.transform.localEulerAngles = _Angles; // refound the rotation eular angles

        playerAgent.enabled = false; // agent is disabled beacuse while manually changing the transform agent goes rong position
        transform.position = playerRePos.transform.position; // change the player position
        transform.localRotation = playerRePos.transform.localRotation; // change the player position
        playerAgent.enabled = true; // re-enables the agent at the new position
    }

    public void GirlFriendReaction() // on the battle frame reaction
    {
		flowerObj.SetActive(false); // flase the flower object
        girlFriendAnim.SetTrigger("proposeGirl"); // girl react to the propose
		Invoke("AlertAllAi",1.5f); // All AI guards get alert
    }

	public void AlertAllAi()
	{
		GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
        foreach (GameObject enemy in enemies)
        {
            enemy.GetComponent<AIController>().runThreshold = 30;  // All guards make a chase to player, with increasd speed
        }
	}
}

/*
 * Handles weapon pickups when the player touches trigger colliders, setting shared Constants
 * flags. In the super-move tutorial level, a gun-tagged object is taken once: its collider is
 * disabled and the pickgun animator flag is raised, then cleared 0.4 s later by Delay. After 1 s,
 * EnableGun plays the load sound, destroys the model and spawns HolyEffect above it. A fireThrow
 * object, in any level, switches weapons through SwitchFiring, marks the fire thrower as held,
 * spawns the effect and shows the switch button, and the object is destroyed after 0.4 s.
 */
using UnityEngine;

public class AgentFiring : MonoBehaviour {
  

	public GameObject firingJoyStick;
	public GameObject gun;
	bool alreadyHasGun;    
	public AudioSource gunLoadSound;
	public GameObject switchGunButton;
	public GameObject HolyEffect;
	/// <summary>
	/// Set by the trigger before EnableGun is invoked; EnableGun reads its position and destroys
	/// its object.
	/// </summary>
	Collider gunModel;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void EnableGun(){
		gunLoadSound.Play ();
		Destroy(gunModel.gameObject);
		GameObject obj= (GameObject)Instantiate(HolyEffect, new Vector3(gunModel.transform.position.x, gunModel.transform.position.y+0.5f, gunModel.transform.position.z) ,Quaternion.identity);
	}

	public void DisableGun(){
		gun.SetActive(false);
	}


	void OnTriggerEnter(Collider col){
		if(Constants.Selected_Level == Constants.superMoveTutorial)
		{
			if (col.gameObject.tag == "gun" && !alreadyHasGun) {
				Constants.gunEquiped=true;
				alreadyHasGun = true;				
				Constants.playerHasGun = true;
				gunModel= col;
				col.gameObject.GetComponent<BoxCollider> ().enabled = false;
				GetComponent<Animator> ().SetBool ("pickgun", true);
				Invoke ("Delay", 0.4f);
				Invoke ("EnableGun", 1f);
				Controller3DExample controller = gameObject.GetComponent<Controller3DExample> ();
				if (controller) {
					if (!controller.hasFireThrower) {
						controller.hasFireThrower = false;
					}
				}
				Constants.pickGun++;
			}
		}  		


	if (col.gameObject.tag == "fireThrow") {
						Controller3DExample controller = gameObject.GetComponent<Controller3DExample> ();
						if (controller) {

								if (!controller.hasFireThrower) {
										GetComponent<SwitchFiring> ().SwitchGun ();
										controller.hasFireThrower = true;
										gunModel = col;
										col.gameObject.GetComponent<BoxCollider> ().enabled = false;
										GetComponent<Animator> ().SetBool ("pickgun", true);
										Invoke ("Delay", 0.4f);
										GameObject obj = (GameObject)Instantiate (HolyEffect, new Vector3 (
					col.transform.position.x, col.transform.position.y + 0.5f, col.transform.position.z), Quaternion.identity);
										Destroy (col.gameObject, 0.4f);
										switchGunButton.SetActive (true);
								}  
						}
				}

	}


		void Delay(){
		gameObject.GetComponent<Animator> ().SetBool ("pickgun", false);
		}   


}

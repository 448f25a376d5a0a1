/*
 * Handles what the player touches in the escape levels. OnTriggerEnter acts on the other
 * collider's tag. Pickups (laser card, key, time bomb, gas cylinder, hints) hide the item, set
 * Constants flags or counters and show icons. The initial checkpoint picks a level-specific
 * message from the Constants level flags, and CCTV lights and laser fences raise the alarm and
 * either alert enemies or damage the player. Messages slide EquipPanel in and call PauseGame after
 * a delay; ResumeGame slides the panel out, shows ShoutIcon if the last hint asked for it, and
 * resumes. Update lowers sliding doors the player faces within 2 units.
 */
using UnityEngine;
using System.Collections;

public class PlayerEscape : MonoBehaviour {
	public GameObject HintIcon;
	
	public civillanCinematics wife;
	
	public GameObject CardIcon;	
	public GameObject keyicon;
	public GameObject Gernadeicon;
	public GameObject GasCylinderIcon;
	
	public AudioClip CollectSound;
	public AudioClip alarmSound;
	public AudioClip alarmSound2;
	public AudioClip ComputerOffSound;
	public TextMesh EquipedText;
	public GameObject ComputerLight;
	public GameObject HolyEffect;
	
	public AnimateTweenUsingPositionArray EquipPanel;
	public AnimateTweenUsingPositionArray PasswordPanel;
	
	public TextMesh text;
	/// <summary>
	/// Copied from the last collected hint's HintDesc and read by ResumeGame, which clears it after
	/// showing ShoutIcon.
	/// </summary>
	bool ShoutIconHint;
	public GameObject ShoutIcon;
	
	public HintsSerialActivation CurrentHint;
	bool CameraTutorial;
	
	/// <summary>
	/// Lets the escape checkpoint call wife.reachSafeArea only once.
	/// </summary>
	bool firsttime = true;
	/// <summary>
	/// True during playSoundForAlarm's 7-second window, so repeated CCTV or fence touches don't
	/// restart the alarm clip.
	/// </summary>
	bool isAlarmSoundPlaying = false;
	public bool ComputerFirstTime = true;
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// PlayOneShot on this object's AudioSource lets clips overlap; a null clip is skipped.
	/// </summary>
	void playSound(AudioClip sound){
		if(sound!=null)
			this.gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
	}
	
	// Update is called once per frame
	void Update () {
		RaycastHit hit = new RaycastHit();
		
		// A forward ray of length 2. Hitting a SlidingDoor tweens its local Y to -5 over 1 second,
		// and the call repeats each frame the ray keeps hitting the door.
		if (Physics.Raycast(transform.position, transform.forward, out hit, 2)){
			if (hit.collider.gameObject.tag=="SlidingDoor"){
				LeanTween.moveLocalY(hit.collider.gameObject, -5, 1.0f);
			}	
		}
	}
	
	void OnTriggerEnter(Collider collision){
		
		// The tag checks are separate ifs, but a collider has one tag, so at most one block
		// matches a given object.
		if(collision.gameObject.tag.Equals("LaserCard")){
			collision.gameObject.SetActive(false);
			// This flag decides what a LaserFence does later: without it, touching a fence deals
			// 110 damage.
			Constants.CardEquiped = true;
			CardIcon.SetActive(true);
			EquipPanel.MoveToPostion(0,false,0);
			EquipedText.text = "Great! You have found the Laser Card.\nNow you can pass through the \nlaser fences.";
			// The pause comes 1 second later, after EquipPanel has started moving in.
			Invoke("PauseGame",1.0f);
		}

		if(collision.gameObject.tag.Equals(Constants.TANK3D_TAG_ESCAPE_CHECKPOINT) && firsttime){
			collision.gameObject.GetComponent<MeshRenderer>().enabled = false;
			firsttime = false;
			wife.reachSafeArea();
		}

		if(collision.gameObject.tag.Equals("Hint")){
			Constants.ColorChangedVariable=true;
			EquipPanel.MoveToPostion(0,false,0);
			playSound(CollectSound);
			// The hint's desc goes through ResolveTextSize with 35 before it is shown.
			string newText = Constants.ResolveTextSize(
					collision.gameObject.GetComponent<HintDesc>().desc
					, 35
			);
			EquipedText.text = newText;
			ShoutIconHint = collision.gameObject.GetComponent<HintDesc>().ShoutIconHint;
			collision.gameObject.GetComponent<HintDesc>().IsAcTive = false;
			Invoke("PauseGame",1.0f);
			collision.gameObject.SetActive(false);
			// Only hints that don't raise the shout icon advance CurrentHint's counter.
			if(!ShoutIconHint)
			CurrentHint.currentHintnumber++;

		}
		
		if(collision.gameObject.tag.Equals("ComputerRoom")){
			
			playSound(ComputerOffSound);
			
			// The effect spawns half a unit above the trigger's position.
			GameObject Effect  = Instantiate(HolyEffect,new Vector3(collision.transform.position.x,
			                                                              collision.transform.position.y+.5f,collision.transform.position.z), Quaternion.identity);			
			PasswordPanel.MoveToPostion(0,false,0);
			ComputerLight.SetActive(false);
			Invoke("PauseGame",2.0f);
		}
		
		if(collision.gameObject.tag.Equals("initialCheckPoint")){
			collision.gameObject.SetActive(false);
			// No effect is spawned on the first CCTV or first laser level.
			if(!Constants.CCTVFirstLevel && !Constants.FirstLaserLevel){
			GameObject Effect  = Instantiate(HolyEffect,new Vector3(collision.transform.position.x,
			                                                              collision.transform.position.y+.5f,collision.transform.position.z), Quaternion.identity);
			}
			Constants.initalReached  = true;
			playSound(CollectSound);
			// The level flags are tested in this order, and only the first true one runs; the
			// final else handles key levels. Most branches show their message only while the
			// PreferenceManager getter returns 0 and then call its setter. The CCTV branch calls
			// no setter, and the laser branch has no check.
			if (Constants.WeaponEquippedLevel){
				if(PreferenceManager.getWeaponEquipped() == 0){
					EquipPanel.MoveToPostion(0,false,0);
					PreferenceManager.SetWeaponEquipped();
					EquipedText.text = "Congratulations! You are equiped with Weapon.\n Now, Weapon Hit would be more painful for \n your enemies.\n Beware of the Smart Cop.";
					Invoke("PauseGame",1.0f);
				}
			}
			else if(Constants.isGernadeLevel)
			{
				if(PreferenceManager.getFirsTimeBomb()==0){
					EquipPanel.MoveToPostion(0,false,0);
					EquipedText.text = "Great! Now you are equiped with \n Time Bomb.Follow the arrow to reach \n at blockage and press Time Bomb \n icon.Blockage will be removed.";
					Invoke("PauseGame",1.0f);
					PreferenceManager.SetFirsTimeBomb();
				}	
				Gernadeicon.SetActive(true);
			}
			else if(Constants.CCTVFirstLevel){
				if(PreferenceManager.getCCTVFirstLevel() == 0){
					EquipPanel.MoveToPostion(0,false,0);
					EquipedText.text = "Be careful.\n There are CCTV cameras on the way.\n Avoid them to face some unexpected \n reactions from cops.";
					Invoke("PauseGame",1.0f);
				}
				
			}
			else if(Constants.FirstLaserLevel){
				EquipPanel.MoveToPostion(0,false,0);
				EquipedText.text = " Be careful.\n There are Laser Fences on the way.\n Cross it when it gets OFF. \n Otherwise it will kill you.";
				Invoke("PauseGame",1.0f);
				PreferenceManager.SetFirstLaserLevel();
			}
			else if (Constants.isGasCylinderLevel){
				if(PreferenceManager.getFirstTimeGas() == 0){
					EquipPanel.MoveToPostion(0,false,0);
					EquipedText.text = "WOW! Now you are equiped with Gas Bomb.\n Place it near to cops group and run away.\nIt would badly hurt your enemies.";
					Invoke("PauseGame",1.0f);	
					PreferenceManager.SetFirstTimeGas();
				}
				GasCylinderIcon.SetActive(true);
				Invoke("HideCylinderMsg",2.0f);
				// On gas levels every enemy's runThreshold drops to 12.
				updateEnemiesThreshould(12);
			}
			else
			{
				if(PreferenceManager.getFirstTimeKey()  == 0){
					EquipPanel.MoveToPostion(0,false,0);
					EquipedText.text = "Great! You have found the Key.\n Follow the arrow to reach locked door\n and press key icon.\n Door of freedom will be unlocked. ";
					Invoke("PauseGame",1.0f);
					PreferenceManager.SetFirstTimeKey();
				}
				keyicon.SetActive(true);
			}
		}
		
		
		if(collision.gameObject.tag.Equals("CCTVLight")){
			Debug.Log("Collide with CCTVLight *************");
			if(alarmSound2!=null)
			this.gameObject.GetComponent<AudioSource>().PlayOneShot(alarmSound2);
			
			if(!isAlarmSoundPlaying)
				StartCoroutine(playSoundForAlarm());
			
			// Set all enemy to chase
			GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
			
			// Every enemy-tagged object gets runThreshold 50, chasing on and weapon hitDamage 5.
			// An enemy without AIController or AttackAnimationEventReciever throws a
			// NullReferenceException here.
			if(enemies!=null && enemies.Length>0){
				for(int i=0; i<enemies.Length; i++){
					enemies[i].GetComponent<AIController>().runThreshold = 50;
					enemies[i].GetComponent<AIController>().isNeedToChase = true;
					enemies[i].GetComponent<AttackAnimationEventReciever>().weapon.hitDamage = 5;
				}
			}
		}
		  
		
		if(collision.gameObject.tag.Equals("LaserFence")){
				if(alarmSound2!=null)
			this.gameObject.GetComponent<AudioSource>().PlayOneShot(alarmSound2);
			
			if(!isAlarmSoundPlaying)
				StartCoroutine(playSoundForAlarm());
			
			// Without the card the player takes 110 damage through HealthController. With it, the
			// fence's blinking, renderer and light are turned off until OnTriggerExit turns them
			// on again.
			if(!Constants.CardEquiped){
				this.gameObject.GetComponent<HealthController>().getHitWithDamage(110,0,true);
			}
			else{
				collision.gameObject.GetComponent<DoneLaserBlinking>().enabled = false;
				collision.gameObject.GetComponent<MeshRenderer>().enabled = false;
				collision.gameObject.GetComponent<Light>().enabled = false;
			}
			
		}
		
		if(collision.gameObject.tag.Equals("SniperLight")){
			for(int i=0;i<10000; i++){}
			// SniperLight always applies the same 110 damage, card or not.
			this.gameObject.GetComponent<HealthController>().getHitWithDamage(110,0,true);
		}
		
		
		if(collision.gameObject.tag.Equals("Key")){
			playSound(CollectSound);
			if(PreferenceManager.getFirstTimeKey()  == 0){
			}
			keyicon.SetActive(true);
			// NoOfKeys, NoOfTimeBombs and NoOfGasCylinders are raised by one per item collected.
			Constants.NoOfKeys++;
			collision.gameObject.SetActive(false);
			GameObject Effect  = Instantiate(HolyEffect,new Vector3(collision.transform.position.x,
			                                                              collision.transform.position.y+.5f,collision.transform.position.z), Quaternion.identity);
		}
		
		if(collision.gameObject.tag.Equals("TimeBomb")){
			playSound(CollectSound);
			if(PreferenceManager.getFirsTimeBomb()==0){
			}
			Constants.NoOfTimeBombs++;
			Gernadeicon.SetActive(true);
			collision.gameObject.SetActive(false);
			GameObject Effect  = Instantiate(HolyEffect,new Vector3(collision.transform.position.x,
			                                                              collision.transform.position.y+.5f,collision.transform.position.z), Quaternion.identity);
		}
		
		if(collision.gameObject.tag.Equals("GasCylinder")){
			playSound(CollectSound);
			if(PreferenceManager.getFirstTimeGas()==0){
			}
			
			GasCylinderIcon.SetActive(true);
			Constants.NoOfGasCylinders++;
			GameObject Effect  = Instantiate(HolyEffect,new Vector3(collision.transform.position.x,
			                                                               collision.transform.position.y+.5f,collision.transform.position.z), Quaternion.identity);
			collision.gameObject.SetActive(false);
		}
		
	}
	void OnTriggerExit(Collider collision){
		// Restores the fence parts disabled in OnTriggerEnter; this also runs when they were never
		// disabled.
		if(collision.gameObject.tag.Equals("LaserFence")){
			collision.gameObject.GetComponent<DoneLaserBlinking>().enabled = true;
			collision.gameObject.GetComponent<MeshRenderer>().enabled = true;
			collision.gameObject.GetComponent<Light>().enabled = true;
		}
		if (collision.gameObject.tag.Equals("Hint")){
			HintIcon.SetActive(false);
		}
	}
	
	IEnumerator playSoundForAlarm(){
		// isAlarmSoundPlaying is set only when alarmSound exists, so with no clip the 7-second
		// guard never holds off a restart.
		if(alarmSound!=null){
			this.gameObject.GetComponent<AudioSource>().PlayOneShot(alarmSound);
			isAlarmSoundPlaying = true;
		}
		
		yield return new WaitForSeconds(7.0f);
		
		isAlarmSoundPlaying = false;
		
	}
	void PauseGame(){
		Methods.pauseGame();
	}
	void ResumeGame(){
		if(ShoutIconHint){
			
			ShoutIcon.gameObject.SetActive(true);
		}
		// Sends EquipPanel to position 1, against position 0 used when a message is shown.
		EquipPanel.MoveToPostion(1,false,0);
		Methods.resumeGame();
		ShoutIconHint =false;
		if(CameraTutorial){
			GameObject.FindGameObjectWithTag("CameraTutorial").GetComponent<tutorialScripts>().enabled =true;
		}
		CameraTutorial=false;
	}
	/// <summary>
	/// Writes the given value to runThreshold on every enemy-tagged object.
	/// </summary>
	void updateEnemiesThreshould(int damage){
		GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
		
		if(enemies!=null && enemies.Length>0){
			for(int i=0; i<enemies.Length; i++){
				enemies[i].GetComponent<AIController>().runThreshold = damage;
			}
		}
	}
	void hideKey(){
	}
}

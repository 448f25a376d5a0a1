/*
 * Builds a level scene from a StickManSpawnDef asset loaded out of Resources. Start resets the
 * static Constants flags for the new session, then runs either the Survival or the
 * EscapeAndRiotLevels coroutine, and each of these assigns def before calling anything that reads
 * it. In the escape path, most spawn methods walk one array on def and instantiate a prefab picked
 * from this component's inspector arrays by an index stored in the def. They then copy the
 * marker's transform and tuning values onto the new object. Spawned enemies and wives are kept in
 * lists so that EnableEnemiesAndKids can switch on their AI and cinematic scripts later; that
 * method pairs enemyObjects with def.positions by index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StickManSpawnManager : MonoBehaviour
{

	/// <summary>
	/// Prefab table indexed by the LightNumber of each def.Lights entry in spawnLights, so it needs
	/// more entries than the largest LightNumber used by any level.
	/// </summary>
	public GameObject[] Lights;
	public GameObject HolyEffect;
	/// <summary>
	/// Handed to texture-changing enemies in spawnEnemies, together with playerMaterial and
	/// HolyEffect.
	/// </summary>
	public Texture civilianTexture;
	/// <summary>
	/// Indexed by each enemy position's TextureId; that entry becomes both the enemy material's
	/// texture and its PlayerTargetedTexture.
	/// </summary>
	public Texture[] EnemiesTexture;
	/// <summary>
	/// SetPlayerStartTexture overwrites this material's mainTexture, so the change shows on every
	/// renderer that shares the material.
	/// </summary>
	public Material playerMaterial;
	public GameObject CameraShift;
	public DayNightCycle dayNight;
	public AudioSource BGMusicAudioSrc;
	/// <summary>
	/// Indexed by a random pick or by def.BGMusicID in spawnBGMusic.
	/// </summary>
	public AudioClip[] BGMusic;
	/// <summary>
	/// Prefab table indexed by FireStuff_data.FireItemNumber on each def.FireStuff marker.
	/// </summary>
	public GameObject[] FireStuff;
	/// <summary>
	/// Objects already in the scene; spawnFloors activates the ones whose indices are listed in
	/// def.Floors instead of instantiating anything.
	/// </summary>
	public GameObject[] Floors;
	public GameObject[] PeoplePrefabs;
	public GameObject[] civilianPrefabs;
	public GameObject SecondCamera;
	public GameObject CCTVCamera;
	public GameObject Sniper;
	public GameObject SearchLight;
	public GameObject LaserFence;
	public GameObject SpiderWeb;
	public GameObject ElectricFence;
	public GameObject InvisibleLaserFence;
	public GameObject SimpleFence;
	/// <summary>
	/// Scene hint objects that SetPositions overwrites entry by entry from def.PopUpDes, so this
	/// array needs at least as many entries as any level's def.PopUpDes.
	/// </summary>
	public HintDesc[] PopUpDes;

	/// <summary>
	/// Indexed by the prefabID of each def.positions entry.
	/// </summary>
	public GameObject[] enemyPrefabs;
	/// <summary>
	/// Indexed by hurdle prefabID; the same ID also decides which hurdle components spawnhurdles
	/// configures.
	/// </summary>
	public GameObject[] hurdlesPrefabs;
	public GameObject[] kidsPrefabs;
	public GameObject friendPrefab;
	public GameObject wifePrefab;
	public HudScript_old HUDscript;
	
	/// <summary>
	/// Replaced by the loaded level asset at the start of either setup coroutine, so the inspector
	/// value is overwritten.
	/// </summary>
	public StickManSpawnDef def;
	public GameObject escapeCheckPoint;
	public GameObject guidingArrow;
	public string missionstring;
	/// <summary>
	/// Overwritten with def.LevelPoint one fixed update after the escape/riot setup has run.
	/// </summary>
	public int LevelPoint = 10;
	private bool isDevMode;
	public GameObject Hammer;
	public GameObject Wrench;
	public GameObject Bat;
	public GameObject Knife;
	public GameObject GameComp;
	public GameObject KeyPrefab;
	public GameObject firstAidPrefab;
	public GameObject foodItemPrefab;
	public GameObject GunPrefab;
	public GameObject WrongKeyPrefab;
	public GameObject Lever;
	public GameObject TelePort;
	public GameObject PlayerCamera;
	public GameObject TextMeshOnWall;
	public GameObject computerRoom;
	public GameObject GasCylinder;
	public GameObject TimeBomb;
	public GameObject Diamond;
	public GameObject Card;
	public GameObject safeArea;
	public GameObject switchPoint;
	public GameObject cinematic;
	public GameObject level8Cinematics;
	/// <summary>
	/// Hour bounds for spawnDayNight; a DayNightSlider value strictly below dayMin or strictly
	/// above dayMax turns the player's torch on.
	/// </summary>
	public float dayMin = 6f;
	public float dayMax = 18f;

	/// <summary>
	/// Filled in the same order as def.positions, and EnableEnemiesAndKids relies on that order
	/// when it reads def.positions[i] for enemyObjects[i].
	/// </summary>
	List<GameObject> enemyObjects = new List<GameObject> ();
	/// <summary>
	/// EnableEnemiesAndKids turns on the follow_player component of each entry.
	/// </summary>
	List<GameObject> KidObjects = new List<GameObject> ();
	/// <summary>
	/// Wives placed by SetWifePosition; EnableEnemiesAndKids later enables their
	/// civillanCinematics.
	/// </summary>
	List<GameObject> WifeObjects = new List<GameObject> ();
	/// <summary>
	/// Only used in dev mode, where it overrides Constants.Selected_Level.
	/// </summary>
	public int selectedLevel = 1;

	/// <summary>
	/// Clears the static per-level state, picks the setup coroutine from the game mode, and then
	/// sets the camera type from the loaded def.
	/// </summary>
	void Start ()
	{
		
		Constants.isBasketPic = false;
		if (Constants.Selected_Level == 1) {		
		}

		// Constants fields are static and outlive a scene reload, so every flag a previous level
		// may have set is put back to its starting value here.
		Constants.isLevelComplete = false;
		Constants.isContinuePressed=false;
		Constants.AttackEnabled = true;
		Constants.GuardKeyLevel = false;
		Constants.KeyEquipped = false;
		Constants.enemieskilledinSession = 0;
		Constants.CardEquiped = false;
		Constants.firsttimedoorunlocked = false;
		Constants.shouldRotateCamera = false;
		isDevMode = Constants.is_Dev_mode;

		// Dev mode forces the inspector's selectedLevel and wipes all saved PlayerPrefs before the
		// level loads.
		if (isDevMode) {		
			Constants.Selected_Level = selectedLevel;	
			PlayerPrefs.DeleteAll ();
		}

		Constants.ColorChangedVariable = true;
		Constants.InDoorCollider = false;
		Constants.FileCutRemains = 3;
		// Survival mode loads one fixed definition; every other mode loads the definition for the
		// selected level number.
		if (Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL) {
																																					
			StartCoroutine ("Survival");
		} else {

			StartCoroutine ("EscapeAndRiotLevels");
		}

		// StartCoroutine runs the coroutine body up to its first yield before it returns, so def
		// already holds the loaded asset when InitialCamType is read here.
		FindObjectOfType<Follow> ().EnableCambyType (def.InitialCamType);
	}

	public void EnableCinematic ()
	{

	}

	/// <summary>
	/// Picks a background clip and restarts the audio source with it.
	/// </summary>
	void spawnBGMusic ()
	{
		

		int Id = 0;
		if (def.randomBGSound) {
			
			// The integer overload of Random.Range excludes the upper bound, so with 4 clips the
			// result is 0 to 3.
			Id = UnityEngine.Random.Range (0, BGMusic.Length);
		} else {
			
			// Used as given, so BGMusicID must be less than BGMusic.Length.
			Id = def.BGMusicID;
		}
		BGMusicAudioSrc.clip = BGMusic [Id];
		// Stopping first makes Play start the new clip from its beginning.
		BGMusicAudioSrc.Stop ();
		BGMusicAudioSrc.Play ();
	}

	/// <summary>
	/// The parameter shadows the def field; both callers pass the field. Camera rotation is
	/// switched on only for levels that are not escape levels.
	/// </summary>
	void setCamAngle (StickManSpawnDef def)
	{

		Constants.SelectedCamAngle = def.CameraAngle;
		Constants.shouldRotateCamera = !def.isEscapeLevel;
		// CameraSecondOption is optional on the player camera; when it is present, it is told to
		// apply the new angle.
		if (PlayerCamera.GetComponent<CameraSecondOption> ()) {
			PlayerCamera.GetComponent<CameraSecondOption> ().setCamAngle ();
		}
	}
	/// <summary>
	/// Spawns a wife only when the level has a wife marker and a prefab is assigned, and tells her
	/// whether this is an escape level. She is tracked in WifeObjects so her cinematic script can
	/// be enabled later.
	/// </summary>
	void SetWifePosition ()
	{
		if (def.wifePosition && wifePrefab) {
			GameObject wife = Instantiate (wifePrefab);
			wife.transform.position = def.wifePosition.transform.position;
			wife.transform.rotation = def.wifePosition.transform.rotation;
			wife.GetComponent<civillanCinematics> ().isEscapeLevel = def.isEscapeLevel;
			WifeObjects.Add (wife);
			
		}
	}

	/// <summary>
	/// Places a friend at the level's marker when both the marker and the prefab exist; the friend
	/// is not added to any list.
	/// </summary>
	void SetFriendPosition ()
	{
		if (def.friendPosition && friendPrefab) {
			GameObject friend = Instantiate (friendPrefab);
			friend.transform.position = def.friendPosition.transform.position;
			friend.transform.rotation = def.friendPosition.transform.rotation;
			
		}
	}

	/// <summary>
	/// Loads the fixed survival definition, starts the EnemySpawnManager's survival spawning,
	/// places the player and pickups, and after one physics step enables the player's NavMeshAgent
	/// again.
	/// </summary>
	IEnumerator Survival ()
	{
		// The cast assumes Resources/LevelDetails/SurvivalLevel exists and is a StickManSpawnDef;
		// the calls that follow read def directly.
		def = (StickManSpawnDef)Resources.Load ("LevelDetails/SurvivalLevel", typeof(StickManSpawnDef));
		setCamAngle (def);
		FindObjectOfType<EnemySpawnManager> ().StartCoroutine ("SurvivalSpawning");
		SetPositions ();
		GameObject playerPosition = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION );
		// Waits for the next FixedUpdate before the agent is enabled a second time, even though
		// SetPositions has already enabled it.
		yield return new WaitForFixedUpdate ();
		playerPosition.GetComponentInChildren<NavMeshAgent> ().enabled = true;

	}

	/// <summary>
	/// Level 1 is skipped entirely. On other levels the day/night time is set from the def, and
	/// outside the torch level a time outside dayMin..dayMax equips the torch. For example, a
	/// slider of 20 is above 18 and equips it, a slider of 12 does nothing, and exactly 6 or 18
	/// does nothing because the bounds are exclusive.
	/// </summary>
	public void spawnDayNight ()
	{
		if (Constants.Selected_Level != 1) {
			dayNight.setTime (def.DayNightSlider);
		
			if (Constants.Selected_Level != Constants.TorchLevel) {
				if ((def.DayNightSlider < dayMin) || (def.DayNightSlider > dayMax)) { //before 6am after 18 , tourch lelvel
					GameObject player = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER);
					if (player) {
						Controller3DExample control = player.GetComponent<Controller3DExample> ();
						// Showing the torch also sets the torch flags in Constants and the
						// animator's isHoldingTourch bool, so the holding animation matches the
						// visible torch.
						control.Torch.SetActive (true);
						Constants.isTourchUsing = true;
						Constants.isUsingOtherComponent = false;
						player.GetComponent<Animator> ().SetBool ("isHoldingTourch", true);
					}
				}
			}
		}
	}

	/// <summary>
	/// Copies level rules into Constants, places the player and configures its ranges, positions
	/// the escape checkpoint, and instantiates each optional pickup or prop whose marker the def
	/// provides. It is called by both setup coroutines after def has been loaded.
	/// </summary>
	public void SetPositions ()
	{
		Constants.finalroom = def.finalDestRoomNo;
		Constants.Password = def.password;
		Constants.GuardKeyLevel = def.GuardKeyLevel;

		if (def.ElectricFenceLevel && ElectricFence != null) {
			Instantiate (ElectricFence);
		}
		if (def.PlayerCamPos != null) {
		}
		if (def.PopUpDes != null) {


			// Pairs def.PopUpDes[i] with the scene's PopUpDes[i] by index, activating each hint
			// and copying its pose, text and tutorial settings.
			for (int i = 0; i < def.PopUpDes.Length; i++) {
			
				PopUpDes [i].GetComponent<HintDesc> ().IsAcTive = true;
				PopUpDes [i].gameObject.transform.position = def.PopUpDes [i].gameObject.transform.position;
				PopUpDes [i].gameObject.transform.rotation = def.PopUpDes [i].gameObject.transform.rotation;
				
				PopUpDes [i].desc = def.PopUpDes [i].desc;
				PopUpDes [i].EnemyKillTutorial1 = def.PopUpDes [i].EnemyKillTutorial1;
				PopUpDes [i].JumpHint = def.PopUpDes [i].JumpHint;
				PopUpDes [i].enemiesNeedtokilled = def.PopUpDes [i].enemiesNeedtokilled;
			}
		}
		// The player root is found by tag and must exist in the scene; its child components get
		// the freeze range and magic range from the def.
		GameObject playerPosition = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION );
		playerPosition.transform.position = def.playerPosition.position;
		playerPosition.transform.rotation = def.playerPosition.rotation;
		playerPosition.GetComponentInChildren<NavMeshAgent> ().enabled = true;
		playerPosition.GetComponentInChildren<Controller3DExample> ().freezeDistance = def.freezeRange;
		playerPosition.GetComponentInChildren<AttackAnimationEventReciever> ().magic_range = def.magicRange;


		GameObject player = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER);
		// The enemy total is the number of enemy markers in the def, and it is set in survival
		// mode as well.
		Constants.totalEnemies = def.positions.Length;

		// Escape levels move the checkpoint to the def's marker and set its reward type; every
		// other level hides the checkpoint.
		if (def.isEscapeLevel) {
			escapeCheckPoint.transform.position = def.EscapeCheckPint.position;
			escapeCheckPoint.transform.rotation = def.EscapeCheckPint.rotation;
			escapeCheckPoint.GetComponent<EnableEscapeCheckPointType> ().CheckPointType = def.RewardType;
		}else {
			escapeCheckPoint.SetActive (false);
		}

		if (def.HammerPos) {
			GameObject hammer = Instantiate (Hammer) as GameObject;
			hammer.transform.position = def.HammerPos.position;
			hammer.transform.rotation = def.HammerPos.rotation;
		}
		if (def.WrenchPos) {
			GameObject wrench = Instantiate (Wrench) as GameObject;
			wrench.transform.position = def.WrenchPos.position;
			wrench.transform.rotation = def.WrenchPos.rotation;
		}
		if (def.Bat) {
			GameObject bat = Instantiate (Bat) as GameObject;
			bat.transform.position = def.Bat.position;
			bat.transform.rotation = def.Bat.rotation;
			// The bat is lifted one unit above its marker after it is placed; the knife below gets
			// the same lift.
			bat.transform.position = new Vector3 (bat.transform.position.x, bat.transform.position.y + 1, bat.transform.position.z); 
		}
		if (def.KnifePos) {
			GameObject knife = Instantiate (Knife) as GameObject;
			knife.transform.position = def.KnifePos.position;
			knife.transform.rotation = def.KnifePos.rotation;
			knife.transform.position = new Vector3 (knife.transform.position.x, knife.transform.position.y + 1, knife.transform.position.z); 
		}

		if (def.GameCompleteObject) {
			GameObject gameComplete = Instantiate (GameComp) as GameObject;
			gameComplete.transform.position = def.GameCompleteObject.position;
			gameComplete.transform.rotation = def.GameCompleteObject.rotation;
		}

		if (def.Key) {
			GameObject key = Instantiate (KeyPrefab) as GameObject;
			key.transform.position = def.Key.position;
			key.transform.rotation = def.Key.rotation;
			// On the fire level the key is looked up by its "Key" tag, kept in Constants.key and
			// deactivated.
			if (Constants.playerFireLevel == Constants.Selected_Level) {
					
				Constants.key = GameObject.FindGameObjectWithTag ("Key");
				Constants.key.SetActive (false);
			}
		}
		if(def.firstAid){
			GameObject firstAid = Instantiate(firstAidPrefab) as GameObject;
			firstAid.transform.position = def.firstAid.position;
			firstAid.transform.rotation = def.firstAid.rotation;
		}
		if(def.foodItem){
			GameObject foodItem = Instantiate(foodItemPrefab) as GameObject;
			foodItem.transform.position = def.foodItem.position;
			foodItem.transform.rotation = def.foodItem.rotation;
		}


		if (def.gun && GunPrefab != null) {
			GameObject gun = Instantiate (GunPrefab) as GameObject;
			gun.transform.position = def.gun.position;
			gun.transform.rotation = def.gun.rotation;
		}
		// Spawns one wrong-key pickup for each transform listed in the def.
		if (def.WrongKey != null) {
			foreach (Transform TransformObj in def.WrongKey) {
				GameObject WrongKey = Instantiate (WrongKeyPrefab) as GameObject;
				WrongKey.transform.position = TransformObj.position;
				WrongKey.transform.rotation = TransformObj.rotation;
			}
		}

		if (def.Lever) {
			GameObject Lever1 = Instantiate (Lever) as GameObject;
			Lever1.transform.position = def.Lever.position;
			Lever1.transform.rotation = def.Lever.rotation;

		}
		if (def.TelePort) {
			GameObject TelePrt = Instantiate (TelePort) as GameObject;
			TelePrt.transform.position = def.TelePort.position;
			TelePrt.transform.rotation = def.TelePort.rotation;
		}
		if (def.CardPosition) {

			GameObject EMPCard = Instantiate (Card) as GameObject;
			EMPCard.transform.position = def.CardPosition.position;
			EMPCard.transform.rotation = def.CardPosition.rotation;
		}
		if (def.TutorialColliderObj) {		
			// Instantiates the def's own collider object rather than a prefab field of this
			// component.
			GameObject tutorialCollider = Instantiate (def.TutorialColliderObj);
		}

		
		// The computer room, gas cylinder, second camera, time bomb and diamond placements below
		// sit inside this check, so they only happen when def.TextOnWall is non-null.
		if (def.TextOnWall != null) {
			for (int i = 0; i < def.TextOnWall.Length; i++) {
				GameObject SpawnTextOnWall = Instantiate (TextMeshOnWall) as GameObject;
				SpawnTextOnWall.gameObject.transform.position = def.TextOnWall [i].gameObject.transform.position;
				SpawnTextOnWall.gameObject.transform.rotation = def.TextOnWall [i].gameObject.transform.rotation;
				// Each wall text copies its string and font size from the TextMesh on the def's
				// marker.
				SpawnTextOnWall.GetComponent<TextMesh> ().text = def.TextOnWall [i].text;
				SpawnTextOnWall.GetComponent<TextMesh> ().fontSize = def.TextOnWall [i].fontSize;
			
			}
		
		
			if (def.ComputerRoomPos != null) {
			
				GameObject computerTerminal = Instantiate (computerRoom) as GameObject;
				computerTerminal.transform.position = def.ComputerRoomPos.position;
				computerTerminal.transform.rotation = def.ComputerRoomPos.rotation;
			}
		
		
			if (def.GasCylinder != null) {
				GameObject GasCyl = Instantiate (GasCylinder) as GameObject;
				GasCyl.transform.position = def.GasCylinder.position;
				GasCyl.transform.rotation = def.GasCylinder.rotation;
			}
			// The second camera is an existing scene object that is moved, not instantiated.
			if (def.SecondCameraPos != null) {
				SecondCamera.transform.position = def.SecondCameraPos.position;
				SecondCamera.transform.rotation = def.SecondCameraPos.rotation;



			}
			if (def.TimeBomb != null && TimeBomb) {
				GameObject BombTimer = Instantiate (TimeBomb) as GameObject;
				BombTimer.transform.position = def.TimeBomb.position;
				BombTimer.transform.rotation = def.TimeBomb.rotation;
															
			}
			if (def.DiamondPosition != null) {
				GameObject diamond = Instantiate (Diamond) as GameObject;
				// The diamond is lifted 1.2 units above its marker.
				diamond.transform.position = def.DiamondPosition.position + new Vector3 (0, 1.2f, 0);
				diamond.transform.rotation = def.DiamondPosition.rotation;
			}
		}
	}

	void spawnCameraShiftPoints ()
	{
		
	}

	/// <summary>
	/// Logs the mission start to analytics, loads the definition for the selected level, then runs
	/// the spawn and setup methods in order and places the player last through SetPositions. For
	/// level 3, for example, the asset path is LevelDetails_EscapePlan/Lvl3.
	/// </summary>
	IEnumerator EscapeAndRiotLevels ()
	{

		SingeltonBase<GAManager>.Instance.LogDesignEvent ("Mission" + Constants.Selected_Level + ":Start");
		SingeltonBase<GAManager>.Instance.LogProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Start, "Castle", "MissionStart", "Mission" + Constants.Selected_Level);

		def = (StickManSpawnDef)Resources.Load ("LevelDetails_EscapePlan/Lvl" + Constants.Selected_Level, typeof(StickManSpawnDef));
		FindObjectOfType<Follow> ().DisableSnowFall (def.InitialCamType, def.isSnowFall);
		Constants.is_in_snow = def.isInSnow;
		// Sets the player's texture from the def before anything else is spawned.
		SetPlayerStartTexture();
		spawnBGMusic ();
		spawnCameraShiftPoints ();
		spawnLights ();
		// Enemies are spawned before SetPositions, which then records their count from the same
		// def.positions array.
		spawnEnemies (enemyPrefabs);
		spawnCivilians (civilianPrefabs);
		spawnhurdles (hurdlesPrefabs);
		spawnkids (kidsPrefabs);
		spawnSwitchPositions ();
		spawnFloors (Floors);
		spawnDoors ();
		spawnFireStuff ();
		setCamAngle (def);
		setCCTVCameras ();
		setSnipers ();
		setSearchLights ();
		setLaserFencePositions ();
		setSpiderWebPositions ();
		setInvisibleLaserFencePositions ();
		// Formats the level description for display, passing 25 to ResolveTextSize, while
		// Constants.Objective keeps the unformatted value.
		missionstring = Constants.ResolveTextSize (def.levelDescription.ToString (), 25);
		Constants.startMission = true;
		Constants.Objective = def.levelDescription;
		Constants.timeToCompleteLevel = def.levelDuration;
		SetFriendPosition ();
		SetWifePosition ();
		SetPositions ();

		GameObject playerPosition = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION );
		// LevelPoint is only taken from the def after one fixed update has passed.
		yield return new WaitForFixedUpdate ();

		LevelPoint = def.LevelPoint;
	}

	/// <summary>
	/// Spawns one CCTV camera at each listed pose; nothing is spawned when the def has no list or
	/// the prefab is unassigned. setSnipers and setSearchLights below follow the same pattern.
	/// </summary>
	void setCCTVCameras ()
	{
		if (def.CameraPositions != null && CCTVCamera != null) {
			foreach (Transform cameraPosition in def.CameraPositions) {
				Instantiate (CCTVCamera, cameraPosition.position, cameraPosition.rotation);
			}
		}
	}

	void setSnipers ()
	{
		if (def.SniperPositions != null && Sniper != null) {
			foreach (Transform sniperPosition in def.SniperPositions) {
				Instantiate (Sniper, sniperPosition.position, sniperPosition.rotation);
			}
		}
	}

	void setSearchLights ()
	{
		if (def.SearchLightPositions != null && SearchLight != null) {
			foreach (Transform lightPosition in def.SearchLightPositions) {
				Instantiate (SearchLight, lightPosition.position, lightPosition.rotation);
			}
		}
	}

	/// <summary>
	/// Spawns a simple fence at each fence marker and copies the marker's scale onto it.
	/// </summary>
	void setFencePosition ()
	{
		if (def.FencePositions != null) {
			for (int i = 0; i < def.FencePositions.Length; i++) {

				GameObject Fence = Instantiate (SimpleFence, 
					                   def.FencePositions [i].transform.position, 
					                   def.FencePositions [i].transform.rotation) as GameObject;
				Fence.transform.localScale = new Vector3 (def.FencePositions [i].transform.localScale.x,
					def.FencePositions [i].transform.localScale.y,
					def.FencePositions [i].transform.localScale.z);	

			
			}
		}

	}

	/// <summary>
	/// Each web takes its marker's pose. The scale and on/off blink times are copied only when the
	/// marker carries DoneLaserBlinking; otherwise the prefab's own scale and timing stay.
	/// </summary>
	void setSpiderWebPositions ()
	{
		if (def.SpiderWebPositions != null) {
			for (int i = 0; i < def.SpiderWebPositions.Length; i++) {
				GameObject web = Instantiate (SpiderWeb, def.SpiderWebPositions [i].transform.position, def.SpiderWebPositions [i].transform.rotation) as GameObject;
				if (def.SpiderWebPositions [i].GetComponent<DoneLaserBlinking> () != null) {

					web.transform.localScale = new Vector3 (def.SpiderWebPositions [i].transform.localScale.x,
						def.SpiderWebPositions [i].transform.localScale.y,
						def.SpiderWebPositions [i].transform.localScale.z);
					web.GetComponent<DoneLaserBlinking> ().offTime = def.SpiderWebPositions [i].GetComponent<DoneLaserBlinking> ().offTime;
					web.GetComponent<DoneLaserBlinking> ().onTime = def.SpiderWebPositions [i].GetComponent<DoneLaserBlinking> ().onTime;
				}




			}
		}
	}

	/// <summary>
	/// Same rule as the spider webs: the scale and blink timing come from the marker only when the
	/// marker has DoneLaserBlinking.
	/// </summary>
	void setLaserFencePositions ()
	{
		if (def.LaserPositions != null) {
			for (int i = 0; i < def.LaserPositions.Length; i++) {

				GameObject Fence = Instantiate (LaserFence, def.LaserPositions [i].transform.position, def.LaserPositions [i].transform.rotation) as GameObject;

				if (def.LaserPositions [i].GetComponent<DoneLaserBlinking> () != null) {

					Fence.transform.localScale = new Vector3 (def.LaserPositions [i].transform.localScale.x,
						def.LaserPositions [i].transform.localScale.y,
						def.LaserPositions [i].transform.localScale.z);


					Fence.GetComponent<DoneLaserBlinking> ().offTime = def.LaserPositions [i].GetComponent<DoneLaserBlinking> ().offTime;
					Fence.GetComponent<DoneLaserBlinking> ().onTime = def.LaserPositions [i].GetComponent<DoneLaserBlinking> ().onTime;

				}
			}
		}

	}

	/// <summary>
	/// Unlike visible lasers, scale is always copied from the marker, and blink timing is copied
	/// only when both the spawned fence and the marker have DoneLaserBlinking.
	/// </summary>
	void setInvisibleLaserFencePositions ()
	{
		if (def.InvisibleLaserPositions != null) {
			for (int i = 0; i < def.InvisibleLaserPositions.Length; i++) {

				GameObject Fence = Instantiate (InvisibleLaserFence, def.InvisibleLaserPositions [i].position, 
					                   def.InvisibleLaserPositions [i].rotation) as GameObject;

				Fence.transform.localScale = new Vector3 (def.InvisibleLaserPositions [i].localScale.x,
					def.InvisibleLaserPositions [i].localScale.y,
					def.InvisibleLaserPositions [i].localScale.z);
				if (Fence.GetComponent<DoneLaserBlinking> () != null && def.InvisibleLaserPositions [i].GetComponent<DoneLaserBlinking> () != null) {
					Fence.GetComponent<DoneLaserBlinking> ().offTime = def.InvisibleLaserPositions [i].GetComponent<DoneLaserBlinking> ().offTime;
					Fence.GetComponent<DoneLaserBlinking> ().onTime = def.InvisibleLaserPositions [i].GetComponent<DoneLaserBlinking> ().onTime;
				}


			}
		}

	}

	/// <summary>
	/// Only the marker's position is copied; rotation stays as the prefab's.
	/// </summary>
	void spawnLights ()
	{
		if (def.Lights != null) {
			for (int i = 0; i < def.Lights.Length; i++) {
				GameObject LightObj = Instantiate (Lights [def.Lights [i].LightNumber]) as GameObject;
				LightObj.transform.position = def.Lights [i].gameObject.transform.position;
			}
		}
	}

	/// <summary>
	/// Instantiates one enemy per def.positions entry and copies its stats, drops, flags, AI
	/// settings, default animation, alert behaviour and PetrolPositionsList from that marker. Each
	/// enemy is then appended to enemyObjects in index order.
	/// </summary>
	void spawnEnemies (GameObject[] enemyPrefabList)
	{

		for (int i = 0; i < def.positions.Length; i++) {
			GameObject enemy = Instantiate (enemyPrefabList [def.positions [i].prefabID]) as GameObject;
			// An enabled NavMeshAgent is switched off while the transform is moved and then
			// switched back on, so the agent takes up the new position.
			if (enemy.GetComponent<NavMeshAgent> ().enabled) {
				enemy.GetComponent<NavMeshAgent> ().enabled = false;
				enemy.transform.position = def.positions [i].transform.position;
				enemy.transform.rotation = def.positions [i].transform.rotation;
				enemy.GetComponent<NavMeshAgent> ().enabled = true;
			} else {
				enemy.transform.position = def.positions [i].transform.position;
				enemy.transform.rotation = def.positions [i].transform.rotation;
			}
			// The marker's damage value sets both the melee weapon damage and, further down, the
			// AIController's bullet_damage.
			enemy.GetComponent<AttackAnimationEventReciever> ().weapon.hitDamage = def.positions [i].damage;
			HealthController EnemyHealth = enemy.GetComponent<HealthController> ();
			EnemyHealth.health = def.positions [i].health;
			EnemyHealth.dropType = def.positions [i].dropType;
			EnemyHealth.dropValue = def.positions [i].dropValue;
			EnemyHealth.dropIncPerc = def.positions [i].dropIncPerc;
			EnemyHealth.freezeMe = def.positions [i].is_freeze_onStart;
			EnemyHealth.is_relive_enemy = def.positions [i].is_relive_enemy;
			EnemyHealth.is_superMoveEnemy = def.positions [i].is_superMove_enemy;
			// Texture-changing enemies receive the civilian and targeted textures, the player
			// material and the holy effect, and their material starts with the texture chosen by
			// TextureId.
			if (def.positions [i].is_TextureChangingEnemy) {



				EnemyHealth.CivilianTexture = civilianTexture;
				EnemyHealth.isTextureChangingEnemy = true;
				EnemyHealth.PlayerTargetedTexture = EnemiesTexture [def.positions [i].TextureId];
				EnemyHealth.playerMaterial = playerMaterial;
				EnemyHealth.HolyEffect = HolyEffect;
				EnemyHealth.EnemyMaterial.mainTexture = EnemiesTexture [def.positions [i].TextureId];



			}
			// The AI's primary target tag is overridden only when the def names one; otherwise the
			// prefab's tag stays.
			if (def.Target_Tag != string.Empty) {
				enemy.GetComponent<AIController> ().PrimaryTarget_Tag = def.Target_Tag;
			}
			enemy.GetComponent<AIController> ().runThreshold = def.positions [i].runThreshold;
			enemy.GetComponent<AIController> ().have_key = def.positions [i].have_key;
			enemy.GetComponent<AIController> ().have_gifts = def.positions [i].have_gift;
			enemy.GetComponent<AIController> ().have_card = def.positions [i].have_card;
			enemy.GetComponent<AIController> ().have_Gun = def.positions [i].have_gun;
			enemy.GetComponent<AIController> ().Droping_Uniform = def.positions [i].dropUniform;
			enemy.GetComponent<AIController> ().bullet_damage = def.positions [i].damage;
			enemy.GetComponent<AIController> ().is_firing_enemy = def.positions [i].is_firing_enemy;
			enemy.GetComponent<AIController> ().freezeMe = def.positions [i].is_freeze_onStart;
			enemy.GetComponent<AIController> ().unfreezeTime = def.positions [i].unfreezeTime;

		

			EnemyDefualtAnimation enemyAnimation = enemy.GetComponent<EnemyDefualtAnimation> ();
			if (enemyAnimation != null && def.positions [i].AnimationState != null) {
				enemyAnimation.AnimationStates = def.positions [i].AnimationState.AnimationStates;
				enemyAnimation.lineOfSight = def.positions [i].AnimationState.lineOfSight;
				enemyAnimation.WaitToAttack = def.positions [i].AnimationState.WaitToAttack;
				enemyAnimation.isInSomestate = def.positions [i].AnimationState.isInSomestate;
				enemyAnimation.isAttackingEnemy = def.positions [i].AnimationState.isAttackingEnemy;
				enemyAnimation.alertAll = def.positions [i].AnimationState.alertAll;
				enemyAnimation.AdjustOffSet = def.positions [i].AnimationState.AdjustOffSet;
				enemyAnimation.OffSet = def.positions [i].AnimationState.OffSet;
			}



			// Alert AI is added at runtime and hooked to this enemy's HealthController hit
			// callback, along with its id, guard IDs, reporting flag and target cell position.
			if (def.positions [i].hasAlertAI) {

				GuardAlertbyPrisonerAI alert = 	enemy.AddComponent<GuardAlertbyPrisonerAI> ();
				alert.SetupHitCallBack (EnemyHealth);
				alert.id = def.positions [i].aiID;
				alert.guardIDs = def.positions [i].guardsIDs;
				alert.shouldReportGuard = def.positions [i].canReportToGuards;
				alert.targetCellposition = def.positions [i].targetCellposition;
			}
			AIController aiController = enemy.GetComponent<AIController> ();
			if (aiController != null) {
				aiController.ActivateAfter = def.positions [i].ActivateAfter;
			}

			if (def.positions [i].type == LevelPositionData.PositionType.STANDINGANGRY) {
				enemy.GetComponent<Animator> ().SetBool ("IsAngry", true);
			}

			// Enemies only get the marker's PetrolPositionsList when the list is non-empty and the
			// spawned enemy has an EnemyPetrol component.
			if (def.positions [i].gameObject.GetComponent<PetrolPositions> () != null) {
				Transform[] petrolPosition = def.positions [i].gameObject.GetComponent<PetrolPositions> ().PetrolPositionsList;
				if (petrolPosition != null && petrolPosition.Length > 0) {
					if (enemy.GetComponent<EnemyPetrol> () != null) {
						
						enemy.GetComponent<EnemyPetrol> ().points = petrolPosition;

					}
				}
			}

			if (def.LevelFailOnPlayerDetection) {

				aiController.OnPlayerDetectedLevelFail = true;
			}
			enemyObjects.Add (enemy);
		}
	}

	/// <summary>
	/// Spawns each civilian by civID at its marker. Civilians with a non-empty PetrolPositionsList
	/// and a CivilianPetrol component get those points and a speed chosen from the movement type.
	/// </summary>
	void spawnCivilians (GameObject[] civiliansPrefabList)
	{

		if (def.civilians != null) {
			for (int i = 0; i < def.civilians.Length; i++) {
				GameObject civilian = Instantiate (civiliansPrefabList [def.civilians [i].civID]) as GameObject;
				civilian.transform.position = def.civilians [i].transform.position;
				civilian.transform.rotation = def.civilians [i].transform.rotation;
			

				if (def.civilians [i].gameObject.GetComponent<PetrolPositions> () != null) {
					Transform[] petrolPosition = def.civilians [i].gameObject.GetComponent<PetrolPositions> ().PetrolPositionsList;
					if (petrolPosition != null && petrolPosition.Length > 0) {
						if (civilian.GetComponent<CivilianPetrol> () != null) {
							civilian.GetComponent<CivilianPetrol> ().points = petrolPosition;
							float mspeed = 0f;
							// WALK gives 0.01, RUN gives 0.03, and any other movement type leaves
							// the speed at 0.
							if (def.civilians [i].type == Civilians_requirements.movement_type.WALK) {
								mspeed = 0.01f;
							} else if (def.civilians [i].type == Civilians_requirements.movement_type.RUN) {
								mspeed = 0.03f;
							}
							civilian.GetComponent<CivilianPetrol> ().movementSpeed = mspeed;
						}
					}
				}
			}
		}

	}

	void spawnSwitchPositions ()
	{

	}

	/// <summary>
	/// Each marker's FireStuff_data chooses the prefab by FireItemNumber, and the new object takes
	/// the marker's position and rotation.
	/// </summary>
	void spawnFireStuff ()
	{
		if (def.FireStuff != null) {
			foreach (GameObject FireStuff_parent in def.FireStuff) {
				FireStuff_data FireStuff_kid = FireStuff_parent.GetComponent<FireStuff_data> ();
				GameObject FireStuff_child = Instantiate (FireStuff [FireStuff_kid.FireItemNumber]) as GameObject;
				FireStuff_child.transform.position = FireStuff_parent.transform.position;
				FireStuff_child.transform.rotation = FireStuff_parent.transform.rotation;
			}
		}
	}

	void spawnDoors ()
	{
		
	}

	/// <summary>
	/// Activates scene floors by index; each entry of def.Floors must be a valid index into the
	/// passed array.
	/// </summary>
	void spawnFloors (GameObject[] floor)
	{
		for (int i = 0; i < def.Floors.Length; i++) {
			floor [def.Floors [i]].SetActive (true);
		}
	}

	/// <summary>
	/// Instantiates each hurdle by prefabID at its marker, then configures the components that
	/// belong to that ID: 0 fire, 1 spike tiles, 2 and 6 pendulums, 3 dragon heads, 5 moving tiles,
	/// and 7 moving tiles that also drop. Any other ID is only placed.
	/// </summary>
	void spawnhurdles (GameObject[] hurdlesPrefabsList)
	{
		for (int i = 0; i < def.hurdle_positions.Length; i++) {
			GameObject hurdles = Instantiate (hurdlesPrefabsList [def.hurdle_positions [i].prefabID]) as GameObject;
			hurdles.transform.position = def.hurdle_positions [i].transform.position;
			hurdles.transform.rotation = def.hurdle_positions [i].transform.rotation;

			if (def.hurdle_positions [i].prefabID == 0) {
				hurdles.GetComponent<fire_collision> ().emmision_decrease_rate = def.hurdle_positions [i].fire_emmission_rate;
				hurdles.GetComponent<fire_collision> ().set_damage = def.hurdle_positions [i].Damage_cost;
			} else if (def.hurdle_positions [i].prefabID == 1) {
				// Every spike_tiles component under the hurdle gets the same tween, timing and
				// damage values.
				Component[] spikes_parent = hurdles.GetComponentsInChildren<spike_tiles> ();

				foreach (spike_tiles spikes_kids in spikes_parent) {
					spikes_kids.tween_value_up = def.hurdle_positions [i].Twean_value_up;
					spikes_kids.tween_value_down = def.hurdle_positions [i].Twean_value_down;
					spikes_kids.up_time = def.hurdle_positions [i].spike_up_time;
					spikes_kids.down_time = def.hurdle_positions [i].spike_down_time;
					spikes_kids.damage_cost = def.hurdle_positions [i].Damage_cost;
				}

			} else if (def.hurdle_positions [i].prefabID == 2) {
				// Pendulum hurdles take the marker's scale as well as its pose.
				hurdles.transform.localScale = def.hurdle_positions [i].transform.localScale;

				hurdles.GetComponent<pendulum_oscilation> ().angle = def.hurdle_positions [i].spikes_ball_angle;
				hurdles.GetComponent<pendulum_oscilation> ().speed = def.hurdle_positions [i].spikes_ball_speed;
				hurdles.GetComponent<pendulum_oscilation> ().damage_cost = def.hurdle_positions [i].Damage_cost;
				hurdles.GetComponent<pendulum_oscilation> ().is_around_x_axis = def.hurdle_positions [i].is_around_x_axis;
			} else if (def.hurdle_positions [i].prefabID == 3) {
				Component[] fire_dragon_parent = hurdles.GetComponentsInChildren<dragon_head> ();
				foreach (dragon_head fire_dragon_kid in fire_dragon_parent) {
					
					fire_dragon_kid.damage_cost = def.hurdle_positions [i].Damage_cost;
					fire_dragon_kid.flame_in_time = def.hurdle_positions [i].flame_in_time;
					fire_dragon_kid.flame_out_time = def.hurdle_positions [i].flame_out_time;
					fire_dragon_kid.fire_range = def.hurdle_positions [i].flame_range;

				}
				
			} else if (def.hurdle_positions [i].prefabID == 5) {                 
				TileMovement tile_kid = hurdles.GetComponentInChildren<TileMovement> ();
				tile_kid.Xaxis = def.hurdle_positions [i].is_around_x_axis;
				tile_kid.value = def.hurdle_positions [i].Tile_movement;
				tile_kid.is_floating = def.hurdle_positions [i].is_floating_tile;
				tile_kid.is_misc = def.hurdle_positions [i].is_misc;
				tile_kid.floating_speed = def.hurdle_positions [i].floating_speed;
			
			} else if (def.hurdle_positions [i].prefabID == 6) {

				Component[] pendulum_parent = hurdles.GetComponentsInChildren<pendulum_oscilation> ();
				hurdles.transform.localScale = def.hurdle_positions [i].transform.localScale;
				foreach (pendulum_oscilation pendulum_kid in pendulum_parent) {

					pendulum_kid.angle = def.hurdle_positions [i].spikes_ball_angle;
					pendulum_kid.speed = def.hurdle_positions [i].spikes_ball_speed;
					pendulum_kid.damage_cost = def.hurdle_positions [i].Damage_cost;
					pendulum_kid.is_around_x_axis = def.hurdle_positions [i].is_around_x_axis;
				}

			} else if (def.hurdle_positions [i].prefabID == 7) {
				
				TileMovement tile_kid = hurdles.GetComponentInChildren<TileMovement> ();
				tile_kid.Xaxis = def.hurdle_positions [i].is_around_x_axis;
				tile_kid.value = def.hurdle_positions [i].Tile_movement;
				tile_kid.is_floating = def.hurdle_positions [i].is_floating_tile;
				tile_kid.is_misc = def.hurdle_positions [i].is_misc;
				tile_kid.floating_speed = def.hurdle_positions [i].floating_speed;


				// ID 7 uses both the child TileMovement settings and a drop_tiles component on the
				// root for the drop and destroy times.
				drop_tiles drop_tiles_kid = hurdles.GetComponent<drop_tiles> ();
				drop_tiles_kid.drop_time = def.hurdle_positions [i].tile_drop_time;
				drop_tiles_kid.destroy_time = def.hurdle_positions [i].tile_destroy_time;
			}
		}
	}

	void spawnkids (GameObject[] kidsPrefabsList)
	{

	}

	/// <summary>
	/// Turns on every spawned enemy's AIController, then re-applies activation and chase settings
	/// from def.positions by index. Frozen enemies get their animator and line of sight disabled,
	/// default animations are started, and the follow and cinematic scripts of tracked kids and
	/// wives are enabled.
	/// </summary>
	public void EnableEnemiesAndKids ()
	{

		foreach (GameObject enemy in enemyObjects) {
			// Sets both the component's enabled state and its own isEnabled flag to true in one
			// chained assignment.
			enemy.GetComponent<AIController> ().enabled = enemy.GetComponent<AIController> ().isEnabled = true;
		}
		for (int i=0; i<enemyObjects.Count; i++) {
			GameObject enemyObj = enemyObjects [i];
			AIController aic = enemyObj.GetComponent<AIController> ();
			if (aic) {
				// enemyObjects[i] was created from def.positions[i], so the index pairs each enemy
				// with its own marker.
				aic.ActivateAfter = def.positions [i].ActivateAfter;
				aic.isNeedToChase = def.positions [i].is_need_to_chase;
				// freezeMe was copied from is_freeze_onStart at spawn time.
				if (aic.freezeMe) {
					enemyObj.GetComponent<Animator> ().enabled = false;
					aic.lineofsight.SetActive (false);
				}
			}
			EnemyDefualtAnimation enemyAnimation = enemyObj.GetComponent<EnemyDefualtAnimation> ();

			if (enemyAnimation) {
				enemyAnimation.setAnimation ();
			}

		}
		foreach (GameObject kid in KidObjects) {
			kid.GetComponent<follow_player> ().enabled = true;
		}
		foreach (GameObject wife in WifeObjects) {
			wife.GetComponent<civillanCinematics> ().enabled = true;
		}

	}

	/// <summary>
	/// Applies the level's starting texture to the shared player material.
	/// </summary>
	public void SetPlayerStartTexture ()
	{
		playerMaterial.mainTexture = def.playerStartTexture;
	}
}

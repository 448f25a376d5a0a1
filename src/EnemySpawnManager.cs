/*
 * Sets up a level when the scene starts. Start resets the level flags kept in Constants, then
 * starts one of two coroutines depending on the game mode. Each coroutine loads a LevelSpawnDef
 * asset from Resources into def, applies its camera angle and mission text, and calls
 * SetPositions. SetPositions moves pre-placed scene objects (hints, doors, cameras, laser fences,
 * partners and checkpoints) onto the transforms in that asset. Escape and riot levels create every
 * enemy at once, while survival keeps adding one random enemy every two seconds. Spawned enemies
 * go into enemyObjects so that EnableEnemies can turn their AI on later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemySpawnManager : MonoBehaviour
{

    /// <summary>
    /// Scene-side hint objects that SetPositions fills from def.PopUpDes, matched by index, so this
    /// array needs at least as many entries as the asset's.
    /// </summary>
    public HintDesc[] PopUpDes;
    /// <summary>
    /// Prefab list used only by survival spawning, indexed by each spawn point's prefabID.
    /// </summary>
    public GameObject[] enemyPrefabs;
    /// <summary>
    /// Prefab list used for both escape and riot levels, indexed by each spawn point's prefabID.
    /// </summary>
    public GameObject[] enemyPrefabs_RiotMode;

    /// <summary>
    /// SurvivalSpawning adds nothing while this is false, though its loop keeps running.
    /// </summary>
    public bool survival_mode_started = false;
    /// <summary>
    /// Every enemy instantiated by either spawning path, kept so that EnableEnemies can reach them.
    /// </summary>
    List<GameObject> enemyObjects = new List<GameObject>();

    public HudScript_old HUDscript;

    /// <summary>
    /// Set by the Survival or EscapeAndRiotLevels coroutine before SetPositions or any spawning
    /// reads it, since those methods use it without a null check.
    /// </summary>
    public LevelSpawnDef def = null;

    /// <summary>
    /// Survival spawning blocks once the spawn count and the spawn count minus
    /// Constants.lastSurvKilled both exceed this value.
    /// </summary>
    public int maxspawned = 15;

    public GameObject wife;
    public GameObject GirlFriend;
    public GameObject escapeCheckPoint;
    public GameObject safeArea;
    public GameObject guidingArrow;
    public GameObject inital_checkPoint;

    public string missionstring;

    public GameObject LockedDoor;
    public GameObject BlockedDoor;
    public GameObject Grenade;
    public GameObject Key;
    public GameObject GasCylinder;
    public GameObject[] CCTvCamera;
    public GameObject ComputerRoom;
    public GameObject WeaponBat;
    public GameObject[] LaserFence;
    public GameObject LaserCARD;

    public bool isDevMode;
    /// <summary>
    /// Only read when isDevMode is set, to override the selected level.
    /// </summary>
    public int selectedLevel = 1;

    //Hints for castle levels
    public GameObject[] HintLockedDoors;
    /// <summary>
    /// Like the other Hint arrays below, indexed in step with the matching def array, so each needs
    /// at least as many entries as the level asset supplies.
    /// </summary>
    public GameObject[] HintKeys;
    public GameObject[] HintTimeBombs;
    public GameObject[] HintGasCylinders;
    public GameObject[] HintBlockedDoors;
    public GameObject[] Level1GuardDoors;

    public TextMesh[] TextMeshOnWall;

    // SetUp
    void Start()
    {

        // Dev mode forces riot mode at the inspector-chosen level, whatever the menu selected.
        if (isDevMode)
        {
            Constants.Selected_Level = selectedLevel;
            Constants.SelectedGameMode = Constants.GAME_MODE.RIOT;
        }

        Constants.ColorChangedVariable = true;

        Constants.InDoorCollider = false;

        Constants.NoOfKeys = 0;
        Constants.NoOfTimeBombs = 0;
        Constants.NoOfGasCylinders = 0;

        Constants.CardEquiped = false;

        Constants.TimeBombUsed = false;

        Constants.WeaponEquippedLevel = false;

        Constants.CCTVFirstLevel = false;

        Constants.ComputerRoomLevel = false;

        Constants.isGernadeLevel = false;

        Constants.isGasCylinderLevel = false;

        // Both start true, so levels without a third checkpoint or a computer room skip those
        // steps. SetPositions sets them to false again for levels that use them.
        Constants.DoorOpened = true;
        Constants.ComputerRoomReached = true;

        Constants.FirstLaserLevel = false;

        // All pickups start hidden, and SetPositions turns on at most one of them for the current
        // escape level.
        Grenade.SetActive(false);
        Key.SetActive(false);
        GasCylinder.SetActive(false);
        WeaponBat.SetActive(false);

        if (Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL)
        {
            // The wife character is hidden in survival before SetPositions runs, so it stays
            // hidden there.
            wife.SetActive(false);
            StartCoroutine("Survival");
        }

        else
        {
            StartCoroutine("EscapeAndRiotLevels");
        }


    }

    /// <summary>
    /// Copies the asset's camera angle into Constants before telling the main camera's
    /// CameraSecondOption to apply it, so the camera reads the new value.
    /// </summary>
    void setCamAngle(LevelSpawnDef def)
    {
        Constants.SelectedCamAngle = def.CameraAngle;
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraSecondOption>().setCamAngle();
    }

    IEnumerator Survival()
    {
        // Survival always uses the same level asset, whatever level is selected.
        def = (LevelSpawnDef)Resources.Load("LevelDetails/SurvivalLevel", typeof(LevelSpawnDef));

        setCamAngle(def);

        HUDscript.setMissionDetailText(def.levelDescription.ToString());

        // StartCoroutine runs SurvivalSpawning up to its first yield before returning, so def must
        // already be loaded here.
        StartCoroutine("SurvivalSpawning");

        SetPositions();

        GameObject player = GameObject.FindGameObjectWithTag(Constants.TAG_PLAYER_POSITION);

        // The player's NavMeshAgent is switched on one fixed step after SetPositions has moved the
        // player.
        yield return new WaitForFixedUpdate();

        player.GetComponentInChildren<NavMeshAgent>().enabled = true;
    }

    void setLaserFencePositions()
    {
        // The card is shown only for levels whose asset gives it a position.
        if (def.CardPosition != null)
        {
            LaserCARD.SetActive(true);
            LaserCARD.transform.position = def.CardPosition.position;   
        }

        if (def.LaserFencePos != null)
        {
            for (int i = 0; i < def.LaserFencePos.Length; i++)
            {
                // Scene fences are matched to asset fences by index, so LaserFence needs at least
                // as many entries as def.LaserFencePos.
                LaserFence[i].SetActive(true);
                // Blink timings are copied only when the scene fence has a DoneLaserBlinking
                // component.
                if (LaserFence[i].GetComponent<DoneLaserBlinking>() != null)
                {
                    LaserFence[i].GetComponent<DoneLaserBlinking>().offTime = def.LaserFencePos[i].GetComponent<DoneLaserBlinking>().offTime;
                    LaserFence[i].GetComponent<DoneLaserBlinking>().onTime = def.LaserFencePos[i].GetComponent<DoneLaserBlinking>().onTime;
                }
                LaserFence[i].transform.position = def.LaserFencePos[i].position;
                LaserFence[i].transform.rotation = def.LaserFencePos[i].rotation;
                // Width and depth come from the asset, while the scene fence keeps its own height.
                LaserFence[i].transform.localScale = new Vector3(def.LaserFencePos[i].localScale.x, LaserFence[i].transform.localScale.y, def.LaserFencePos[i].localScale.z);
            }
        }
    }
    /// <summary>
    /// Reads def field by field, and each optional array or transform left null in the asset leaves
    /// its scene objects as they are. Scene arrays are matched to the asset arrays by index. The
    /// escape branch chooses which single pickup and door the level uses.
    /// </summary>
    public void SetPositions()
    {
        Constants.Password = def.password;

        // Set Timer
        HUDscript.timeToComplete = def.levelDuration;

        if (def.TextOnWall != null)
        {
            for (int i = 0; i < def.TextOnWall.Length; i++)
            {
                TextMeshOnWall[i].gameObject.SetActive(true);
                TextMeshOnWall[i].gameObject.transform.position = def.TextOnWall[i].gameObject.transform.position;
                TextMeshOnWall[i].gameObject.transform.rotation = def.TextOnWall[i].gameObject.transform.rotation;
                TextMeshOnWall[i].text = def.TextOnWall[i].text;
                TextMeshOnWall[i].fontSize = def.TextOnWall[i].fontSize;
            }
        }

        if (def.GuardDoors != null)
        {
            for (int i = 0; i < def.GuardDoors.Length; i++)
            {
                Level1GuardDoors[i].SetActive(true);
                Level1GuardDoors[i].transform.position = def.GuardDoors[i].transform.position;
                Level1GuardDoors[i].transform.rotation = def.GuardDoors[i].transform.rotation;
            }
        }

        
        if (def.LockedDoors != null)
        {
            for(int i = 0; i < def.LockedDoors.Length; i++) {
                HintLockedDoors[i].SetActive(true);
                HintLockedDoors[i].transform.position = def.LockedDoors[i].transform.position;
                HintLockedDoors[i].transform.rotation = def.LockedDoors[i].transform.rotation;
            }
        }

        
        if (def.BlockedDoors != null)
        {
            for (int i = 0; i < def.BlockedDoors.Length; i++)
            {
                HintBlockedDoors[i].SetActive(true);
                HintBlockedDoors[i].transform.position = def.BlockedDoors[i].transform.position;
                HintBlockedDoors[i].transform.rotation = def.BlockedDoors[i].transform.rotation;
            }
        }

        if (def.Keys !=  null)
        {
            for(int i = 0; i<def.Keys.Length; i++) {
                HintKeys[i].SetActive(true);
                HintKeys[i].transform.position = def.Keys[i].transform.position;
                HintKeys[i].transform.rotation = def.Keys[i].transform.rotation;
            }
        }

        if (def.TimeBombs != null)
        {
            for (int i = 0; i < def.TimeBombs.Length; i++)
            {
                HintTimeBombs[i].SetActive(true);
                HintTimeBombs[i].transform.position = def.TimeBombs[i].transform.position;
                HintTimeBombs[i].transform.rotation = def.TimeBombs[i].transform.rotation;
            }
        }

        if (def.Gas_Cylinders != null)
        {
            for (int i = 0; i < def.Gas_Cylinders.Length; i++)
            {
                HintGasCylinders[i].SetActive(true);
                HintGasCylinders[i].transform.position = def.Gas_Cylinders[i].transform.position;
                HintGasCylinders[i].transform.rotation = def.Gas_Cylinders[i].transform.rotation;
            }
        }

        if (def.PopUpDes != null)
        {
            for(int i =0; i < def.PopUpDes.Length; i++)
            {
                // PopUpDes already holds HintDesc components, so this finds the same component on
                // the same object and marks it active.
                PopUpDes[i].GetComponent<HintDesc>().IsAcTive = true;
                PopUpDes[i].gameObject.transform.position = def.PopUpDes[i].gameObject.transform.position;
                PopUpDes[i].gameObject.transform.rotation = def.PopUpDes[i].gameObject.transform.rotation;
                PopUpDes[i].desc = def.PopUpDes[i].desc;
                PopUpDes[i].ShoutIconHint = def.PopUpDes[i].ShoutIconHint;
            }
        }

        if (def.CCTVCameraPos != null)
        {
           for(int i = 0; i < def.CCTVCameraPos.Length; i++)
            {
                CCTvCamera[i].SetActive(true);
                CCTvCamera[i].transform.position = def.CCTVCameraPos[i].position;
                CCTvCamera[i].transform.rotation = def.CCTVCameraPos[i].rotation;
            }
        }

        setLaserFencePositions();

        // Levels without a computer room count it as already reached.
        Constants.ComputerRoomReached = !def.ComputerRoomLevel;
        Constants.ComputerRoomLevel = def.ComputerRoomLevel;

        GameObject player = GameObject.FindGameObjectWithTag(Constants.TAG_PLAYER_POSITION);
        player.transform.position = def.playerPosition.position;
        player.transform.rotation = def.playerPosition.rotation;

        // A missing wife position hides the wife. The escape branch below still reads her
        // civillanCinematics component, so that component must stay available.
        if (def.wifePosition != null)
        {
            wife.transform.position = def.wifePosition.position;
            wife.transform.rotation = def.wifePosition.rotation;
            wife.GetComponent<civillanCinematics>().ismovingPartnerLevel = def.MovingPartnerLevel;
        }
        else
        {
            wife.SetActive(false);
        }

        if (def.GirlFriendPosition != null)
        {
            GirlFriend.transform.position = def.GirlFriendPosition.position;
            GirlFriend.transform.rotation = def.GirlFriendPosition.rotation;
            GirlFriend.GetComponent<civillanCinematics>().ismovingPartnerLevel = def.MovingPartnerLevel;
        }
        else if (GirlFriend != null)
        {
            GirlFriend.SetActive(false);
        }

        if(def.isEscapeLevel)
        {

            // The computer room and its locked door are placed only on escape levels that use the
            // room.
            if (def.ComputerRoomLevel)
            {
                ComputerRoom.SetActive(true);
                ComputerRoom.transform.position = def.ComputerRoomPos.position;

                if (def.lockedDoor != null)
                {
                    LockedDoor.SetActive(true);
                    LockedDoor.transform.position = def.lockedDoor.position;
                    LockedDoor.transform.rotation = def.lockedDoor.rotation;
                }
            }

            if (def.initaL_check_point)
            {
                inital_checkPoint.transform.position = def.initaL_check_pos.position;
                inital_checkPoint.transform.rotation = def.initaL_check_pos.rotation;

                // Cleared here because the initial checkpoint still has to be reached. Escape
                // levels without one set it to true below.
                Constants.initalReached = false;

                if (def.thirdCheckPoint)
                {

                    Constants.DoorOpened = false ;
                }

                // The first matching flag decides the level type, and any later flags are ignored.
                // Grenade and gas levels move BlockedDoor to def.lockedDoor, CCTV and laser levels
                // only set their Constants flag, and the fallback is a key level using LockedDoor.
                if (def.isGrenadeLevel)
                {
                    Grenade.SetActive(true);
                    Constants.isGernadeLevel = true;

                    if (def.lockedDoor != null)
                    {
                        // BlockedDoor is moved here but not activated here.
                        BlockedDoor.transform.position = def.lockedDoor.position;
                        BlockedDoor.transform.rotation = def.lockedDoor.rotation;
                    }
                }
                else if (def.isGasCylinderLevel)
                {
                    GasCylinder.SetActive(true);
                    Constants.isGasCylinderLevel = true;

                    if (def.lockedDoor != null)
                    {
                        BlockedDoor.transform.position = def.lockedDoor.position;
                        BlockedDoor.transform.rotation = def.lockedDoor.rotation;
                    }
                }
                else if (def.WeaponLevel)
                {
                    WeaponBat.SetActive(true);
                    Constants.WeaponEquippedLevel = true;
                }
                else if (def.CCTVFirstLevel)
                {
                    Constants.CCTVFirstLevel = true;
                }

                else if (def.FirstLaserLevel)
                {
                    Constants.FirstLaserLevel = true;
                }

                else
                {
                    // Any escape level with an initial checkpoint and none of the flags above
                    // becomes a key level, showing the Key pickup.
                    Key.SetActive(true);

                    if (def.lockedDoor != null)
                    {
                        LockedDoor.transform.position = def.lockedDoor.position;
                        LockedDoor.transform.rotation = def.lockedDoor.rotation;
                    }
                }

                // Always true here, because this branch runs only when initaL_check_point is set.
                wife.GetComponent<civillanCinematics>().isKeyLevel = def.initaL_check_point;

            }
            else
            {
                inital_checkPoint.SetActive(false);
                Constants.initalReached = true;
            }

            // Escape levels need EscapeCheckPint and SafeArea in the asset, because they are read
            // without null checks.
            escapeCheckPoint.transform.position = def.EscapeCheckPint.position;
            escapeCheckPoint.transform.rotation = def.EscapeCheckPint.rotation;
            wife.GetComponent<civillanCinematics>().isEscapeLevel = def.isEscapeLevel;

            safeArea.transform.position = def.SafeArea.position;
            safeArea.transform.rotation = def.SafeArea.rotation;

            wife.GetComponent<civillanCinematics>().safeArea = safeArea;
        }
        else
        {
            // Non-escape levels hide every escape marker, including the guiding arrow.
            escapeCheckPoint.SetActive(false);
            guidingArrow.SetActive(false);
            safeArea.SetActive(false);
            inital_checkPoint.SetActive(false);
        }

        // Riot level 7 hides the escape checkpoint even if the branch above placed it.
        if(Constants.SelectedGameMode == Constants.GAME_MODE.RIOT && Constants.Selected_Level == 7)
        {
            escapeCheckPoint.SetActive(false);
        }
    }

    IEnumerator EscapeAndRiotLevels()
    {
        // Logs the mission start to analytics before the level asset is loaded. The level number
        // is built into the event names, for example "Mission3:Start" for level 3.
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission"+Constants.Selected_Level + ":Start");
        SingeltonBase<GAManager>.Instance.LogProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Start,"Castle","MissionStart", "Mission" + Constants.Selected_Level, 0);

        // The asset path is built from the selected level, so level 3 loads
        // "LevelDetails_StickMan/Lvl3". A missing asset gives a null def, and the next calls would
        // then fail.
        def = (LevelSpawnDef)Resources.Load("LevelDetails_StickMan/Lvl" + Constants.Selected_Level, typeof(LevelSpawnDef));

        // Enemies are created before SetPositions runs. Their AIController is not enabled here, so
        // they stay idle until EnableEnemies is called.
        spawnEnemies(enemyPrefabs_RiotMode);

        setCamAngle(def);

        // Passes the mission text through Constants.ResolveTextSize with the value 35 before the
        // HUD shows it.
        missionstring = Constants.ResolveTextSize(def.levelDescription.ToString(), 35);
        HUDscript.setMissionDetailText(missionstring);

        SetPositions();

        GameObject player = GameObject.FindGameObjectWithTag(Constants.TAG_PLAYER_POSITION);

        yield return new WaitForFixedUpdate();

        player.GetComponentInChildren<NavMeshAgent>().enabled = true;

    }

    /// <summary>
    /// Creates one enemy per entry in def.positions, taking the prefab, transform, damage, health
    /// and drop settings from that entry.
    /// </summary>
    void spawnEnemies(GameObject[] enemyPrefabList)
    {
        for (int i = 0; i < def.positions.Length; i++)
        {
            // spawn prefab
            GameObject enemyObject = Instantiate(enemyPrefabList[def.positions[i].prefabID]);
            enemyObject.transform.position = def.positions[i].transform.position;
            enemyObject.transform.rotation = def.positions[i].transform.rotation;
            enemyObject.GetComponent<AttackAnimationEventReciever>().weapon.hitDamage = def.positions[i].damage;
            HealthController healthCont =enemyObject.GetComponent<HealthController>();
            healthCont.health = def.positions[i].health;
            healthCont.dropType = def.positions[i].dropType;
            healthCont.dropValue = def.positions[i].dropValue;

            // An empty Target_Tag in the asset leaves the prefab's own primary target tag
            // unchanged.
            if (def.Target_Tag != string.Empty)
            {
                enemyObject.GetComponent<AIController>().PrimaryTarget_Tag = def.Target_Tag;
            }

            enemyObject.GetComponent<AIController>().runThreshold = def.runThreshold;

            if (def.positions[i].type == LevelPositionData.PositionType.STANDINGANGRY)
            {
                enemyObject.GetComponent<Animator>().SetBool("IsAngry", true);
            }

            // A patrol route is assigned only when the spawn point has a PetrolPositions component
            // with at least one point and the enemy has an EnemyPetrol component. Otherwise the
            // prefab's own patrol points stay as they are.
            if (def.positions[i].gameObject.GetComponent<PetrolPositions>() != null)
            {
                Transform[] arrangedPoints = def.positions[i].gameObject.GetComponent<PetrolPositions>().PetrolPositionsList;

                if (arrangedPoints != null && arrangedPoints.Length > 0)
                {
                    if (enemyObject.GetComponent<EnemyPetrol>() != null)
                    {
                        enemyObject.GetComponent<EnemyPetrol>().points = arrangedPoints;
                    }
                }
            }
            enemyObjects.Add(enemyObject);
        }
    }

    /// <summary>
    /// Loops every two seconds for as long as the player's health, as last read, stays above zero.
    /// Each pass may add one enemy at a random spawn point.
    /// </summary>
    public IEnumerator SurvivalSpawning()
    {
        int enemies = 0;
        WaitForSeconds spawnDelay = new WaitForSeconds(2f);
        // The health value is re-read only when an enemy is spawned, so the loop condition uses
        // the value taken at the most recent spawn.
        float playerHealth = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).GetComponent<HealthController>().health;
        while (playerHealth > 0)
        {
            // Skip spawning while the current spawned constraint is reached
            bool limitReached = (enemies > maxspawned) && (enemies - Constants.lastSurvKilled > maxspawned);
            if (!limitReached && survival_mode_started)
            {
                enemies++;
                playerHealth = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).GetComponent<HealthController>().health;

                // The int overload of Random.Range leaves out the upper bound, so the index always
                // falls within def.positions.
                int randomSpawnPointID = Random.Range(0, def.positions.Length);
                GameObject enemyObject = Instantiate(enemyPrefabs[def.positions[randomSpawnPointID].prefabID]);
                enemyObject.transform.position = def.positions[randomSpawnPointID].transform.position;
                enemyObject.transform.rotation = def.positions[randomSpawnPointID].transform.rotation;
                // Damage does not come from the asset but follows the spawn count. The 1st enemy
                // gets 2, the 4th gets 5, and the 5th wraps to 1, so damage stays between 1 and 5.
                enemyObject.GetComponent<AttackAnimationEventReciever>().weapon.hitDamage = enemies % 5 + 1;
                HealthController healthCont = enemyObject.GetComponent<HealthController>();
                healthCont.health = def.positions[randomSpawnPointID].health;
                healthCont.dropType = def.positions[randomSpawnPointID].dropType;
                healthCont.dropValue = def.positions[randomSpawnPointID].dropValue;

                if(def.Target_Tag != string.Empty)
                {
                    enemyObject.GetComponent<AIController>().PrimaryTarget_Tag = def.Target_Tag;
                }

                enemyObject.GetComponent<AIController>().runThreshold = def.runThreshold;

                if (def.positions[randomSpawnPointID].type == LevelPositionData.PositionType.STANDINGANGRY)
                {
                    enemyObject.GetComponent<Animator>().SetBool("IsAngry", true);
                }

                // Survival enemies act at once, unlike escape and riot enemies, which wait for
                // EnableEnemies.
                enemyObject.GetComponent<AIController>().isEnabled = true;

                // Each new enemy is handed to the KillBonusManager found by tag through
                // SurvialOnDeath.
                GameObject.FindGameObjectWithTag(Constants.Kill_BONUS_MANAGER).GetComponent<KillBonusManager>().SurvialOnDeath(enemyObject);

                enemyObjects.Add(enemyObject);
            }
            yield return spawnDelay;
        }
    }

    /// <summary>
    /// Turns on the AI of every enemy in enemyObjects. The loop reads each entry's AIController
    /// directly, so it expects every listed enemy to still exist.
    /// </summary>
    public void EnableEnemies()
    {
        foreach (GameObject item in enemyObjects)
        {
            item.GetComponent<AIController>().isEnabled = true;
        }
    }
}

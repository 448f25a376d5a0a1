/*
 * Holds game-wide settings and mutable state as static members of one class, so any script can
 * read or change them without holding a reference. The members include tag and scene-name strings,
 * level numbers that switch on tutorials or events, per-run flags and kill counters, and cached
 * server weapon data. Static fields keep their values across scene loads until reset or another
 * script overwrites them. Coin and cash helpers read through PreferenceManager and write through
 * ServerPreference. Weapon lookups search CachedServerData_Weapons, and getIsGunUnLocked falls
 * back to ServerPreference while that list is null. Other helpers convert kill counters into
 * points and cash, wrap text to a line width, and count a UI Text from one number to another in a
 * coroutine started on a caller's MonoBehaviour.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class Constants
{
    /// <summary>
    /// Tag strings compared against GameObject tags; getStore and getHud pass T_STORE and T_HUD to
    /// FindGameObjectWithTag, so these must match the tags set on those objects in the scene.
    /// </summary>
    public const string T_PLAYER = "Player";
    public const string T_ENEMY = "enemy";
    public const string T_TUTORIAL_ENEMY = "TutorialEnemy";
    public const string T_ENEMY_DEAD = "dead";
    public const string T_SPAWNMANAGER = "SpawnManager";
    public const string T_STORE = "Store";
    public const string T_HUD = "Hud";
	public static string WAY_POINT="wayPoint";
	
	public const string N_A_EXPLOSION = "A_Explosion";
	public const string N_MINE = "Mine";
	public const string T_ENV_LOCATOR = "EnvironmentPositionLocator";
    public const int AIR_STRIKE_BASE_DAMAGE = 30;
    public const int SPECIAL_POWER_DAMAGE_UPGRADE = 5;
    public const float CASH_REWARD_TO_XP = 0.005f;
    public const string PACKAGE_NAME = "com.gs.stickman.dormexploration.escapegame";

	public static int HuntLevel=7;
	public static bool isMainMenu = false;
	public static bool IsFirstBulletFired=false;
	public static bool LevelFail=false;
	public static string LevelInfoContainer="LevelInfoContainer";
	public static string flowerTag="flower";
	public static int flowerLevel=9;
	public static int magicMoveCount=0;
	public static int playerDieFromLaserFirstTimeTutorial=0;
	public static bool isTimerShown=false;
	public static int bankLevel=700;
	public static int donkeyLevel=100;
	public static int useHiddenObjectsLevel=61;
	public static bool canStandUp=true;
	public static bool isPlayerSittingOnChair=false;
	public static int playerComeInClass=80;
	public static int playerWindowJumpLevel=90;
	public static GameObject key;
	public static int playerFireLevel=71;
	public static int playerPhonePoseLevel=40;
	public static int ShouldRateUsShow=0;
	public const string Enemy_Fire="HurdleFire";
	public const string Sound_AutoReload= "AutoReload";
	public const string Sound_AutoShot= "AutoShot";
	public const string Sound_DragonAlerted= "DragonAlerted";
	public const string Sound_DragonClaw= "DragonClaw";
	public const string Sound_DragonDie= "DragonDie";
	public const string Sound_DragonFire= "DragonFire";
	public const string Sound_DragonIdle= "DragonIdle";
	public const string Sound_DragonScream= "DragonScream";
	public const string Sound_DragonScreamFlying= "DragonScreamFlying";
	public const string Sound_SniperReload= "SniperReload";
	public const string Sound_SniperShot= "SniperShot";
	public const string Sound_GameplayBG= "GameplayBG";
	public const string Sound_GameplayBGDragon= "GameplayBGDragon";
	public const string Sound_Gun= "Gun";
	public static int ENV_ID=0;
	public static string ENV_TAG="Preloaded";
	public static bool GotoGunshop=false;
	public static bool DoubleFoldBegin=false;
	public static bool IsKillShotDone=false;
	public static bool SNIPER_3D_GAMEPLAY_TUTORIAL;
	public static bool DontPause=false;
	public static bool IsKilledByPlayer=false;
	public static string INAPP_CURRENCY="USD";
	/// <summary>
	/// Starts at SPLASH and stays at whatever value another script last wrote, since it is never
	/// reset here.
	/// </summary>
	public static Android_Scene Current_Scene=Android_Scene.SPLASH;
	
	public static bool StoreFromMenu;
	public static bool LevelSwitchFromMenu;
	public static bool IsSpecialHunt=false;
	
	public static float prevLerpFac=1.5f;
	public static bool shoulShowSuggestionScreen=false;

	public static bool KillShotActive;
	public static bool canPunch=true;
	
	public static int LV_AIRSTRIKE_1=1;
	public static int LV_AIRSTRIKE_2=6;
	public static int LV_AIRSTRIKE_3=12;

	public static float AIRSTRIKE_DAMAGE=0;
	public static float MINE_DAMAGE=0;
	
	public static int CurrentGun=3;

	public static int totalSpawn = 0;
	public static int totalEnemies;

	
	public static string GunAttack1="AirGunAttack1";
	public static string GunAttack2="AirGunAttack2";
	public static string GunAttack3="AirGunAttack3";
	public static string GunAttack4="AirGunAttack4";
	public static string currentSelectedGunAttack="AirGunAttack1";
	
	public static string GunRate1="AirGunRate1";
	public static string GunRate2="AirGunRate2";
	public static string GunRate3="AirGunRate3";
	public static string GunRate4="AirGunRate4";
	public static string currentSelectedGunRate="AirGunRate1";

	public static bool isGameOver;
	
	public static bool isClimbingDown=false;
	public static bool IsFirstTime=true;
	public static bool CashSelected=false;
	public static bool isGotHit=false;
	public static bool isAmazonBuild=false;
	public static bool BeginPressed=false;
	public static bool ZoomPressed=false;
	public static bool ZoomControllerPressed=false;
	public static bool PlayerHasFired=false;
	public static bool isFirstFire=true;
	public static bool FlyingDragonAttackStart=false;
	public static bool FireDragonAttackStart=false;
	public static bool isDeadByBite=false;
	public static bool isFromSplash=true;

	/// <summary>
	/// Scene states that Current_Scene can hold; the enum's order gives SPLASH the value 0 through
	/// LEVELFAILCOMPLETE the value 5.
	/// </summary>
	public enum Android_Scene{
		SPLASH,
		MENU,
		LOADING,
		STORE,
		GAMEPLAY,
		LEVELFAILCOMPLETE,
	}
	
	public static int KIll_count_dragons= 0;
	public static int Total_Dragons= 0;	 
	public static int kill_count_soldier = 0;
	public static int kill_count_rocket = 0;
	public static int kill_count_tank = 0;
	public static int kill_count_copter = 0;
	public static int kill_count_copCar = 0;
	public static int kill_count_classic1 = 0;
	public static int kill_count_classic2 = 0;
	public static int kill_count_planeMg = 0;
	public static int kill_count_planeRocket = 0;
	public static int kill_count_drone = 0;
	public static int kill_count_bomberMirage = 0;
	/// <summary>
	/// Together with the kill_count fields above, these counters describe the current run; reset
	/// clears only some of them.
	/// </summary>
	public static int Bullet_Fired = 0;
	
	public static int currentCash = 0;
	public static int currentCoin = 0;
	public static int stageBonus=0;
	public static int killBonus = 0;
	public static int CashReward = 0;
	public static int HeadShots = 0;
	public static int WingShots = 0;
	public static string Level_Message="Dummy Message";
	public static string MissionTitle = "Dummy Title";
	public static string Objective= "Dummy objective";
	public static string Target = "Dummy Target";
	public static string Intel = "Dummy Intel";
	public static string WinMessage = "Dummy String";
	public static string FailMessage = "Dummy String";
	public static int Level_XP=0;


	
	public static int MainCinematicsLevel = 111;
	public static int Selected_Level = 4;
	public static int MovementTutorial=1;
	public static int firingTutorial=3;
	public static int Special_Selected_Level = 0;
	public static bool CurrentLevelRequiresSniper= true;
	public static bool startMission = false;
	public static bool Cinematics = false;
	
	public static string LevelType;
	
	public static bool MenuFromPause = false;
	public static int playIteration = 0;
	
	public static bool isInappPurchased=false;
	public static bool isLevelComplete=false;
	public static int GAME_MODE_ID = 0;
	public static bool isKeyEquipped=false;
	public static bool keyTutorialLock=false;
	public static bool isAttackStart=false;
	public static bool isFirstGameLaunch=true;
	
	public static bool IsFromCinematics=false;
	public static bool IsGamePause=false;
	public static bool StandingOnTiles=false;
	public static bool is_in_snow=false;
	public static bool isFromGame=false;

	public static int randum_number_sword = 0;

	public static bool gotGift=false;

	public static bool enemySound=false;

	public static string EscapeCentralPoint="escapeCentre";
	public static string playerCentrePoint="PlayerCentre";
	public static bool startWalking=false;

	public static bool is_onladderTop=false;
	public static bool is_onladderBase=false;
	public static bool is_lvlComplete=false;
	
	public static bool isInfiringState=false;
	public static bool is_tutorialStarted=false;
	public static bool is_playerFiring=false;
	
	//level specific tutorials
	public static int KeyTutorialLevel=51;
	public static int fightTutorialLevel=2;
	public static int pipeTutorialLevel=51;
	public static int ladderTutorialLevel=51;
	public static int superMoveTutorial=3;
	public static int MagicMoveTutoral=7;
	
	public static int MustDieLevel=4;
	public static int CarComingLevel=41;
	public static bool CanCarCome;
	public static bool CanCarGo;
	public static int InstantDieLevel=10;
	public static int endTutorialLevel=5;
	public static int AxeTutorial=6;
	public static int AxeTutorialInc=0;
	public static int playerDizzyLevel=999;
	public static int TorchLevel=41;
	public static int batLevel=80;
	public static int gunTutorial=1;
	public static int pickGun=0;
	public static bool isPlayerDizzy=false;
	public static bool gunEquiped=false;
	public static bool isCodeScreen=false;
	public static bool is_attacking=false;
	public static bool canMoveUp=false;
	public static bool is_extinguisher_locked=false;
	public static bool is_Dev_mode=false;
	public static bool isTowelGiven=false;
	public static bool TableCondition1Completed=false;
	public static bool TableCondition2Completed=false;
	public static bool isGeneratorStarted=false;
	public static bool isElectricBoxPlaced=false;
	public static bool hiddenObjectCondition=false;
	public static int hiddenObjectsTutorial=51;
	public static bool is_inCart=false;
	public static bool isBlackScreenTutorial1=false;
	public static int critical_shot_count=0;
	public static bool isBGPlay=false;
	public static bool isContinuePressed=false;
	public static bool  isHangingWithObject=false;
	public static bool isladder=false;
	public static bool isPipeClimb=false;
	public static string PipeTag="Pipe";
	public static string LadderTag="Ladder";
	public static string playerHand="PlayerHand";
	public static bool enableControls=true;
	public static bool isWallClimbing=false;
	public static int zombieRotate=40;
	public static bool inTruck=false;
	public static bool isHiddenObjectTutorial=false;
	public static int cannibalsIntro=100;
	public static bool enemyWithGun=false;
	public static bool getDiamond=false;
	public static int doorCode=1234;
	public static bool isBasketPic=false;
	public static int[] doorCodes=new int[]{1234,1232,1233,1234};
	public static bool playerHasGun=false;

	//Game Modes
	public enum GAME_MODE{
		ESCAPE,
		RIOT,
		SURVIVAL
	}
	
	/// <summary>
	/// Camera angle choices; SelectedCamAngle below starts at DEFAULT.
	/// </summary>
	public enum CAMERA_ANGLE{
		DEFAULT,
		FORWARD,
		BACKWARD,
		LEFT_RIGHT,
		RIGHT_LEFT
	}
	
	public static CAMERA_ANGLE SelectedCamAngle=CAMERA_ANGLE.DEFAULT;
	/// <summary>
	/// Return_Game_Mode turns this value into a text prefix.
	/// </summary>
	public static GAME_MODE SelectedGameMode=GAME_MODE.ESCAPE;
	public static bool AttackEnabled=true;
	
	public static bool firsttimedoorunlocked=false;
	public static bool isGernadeLevel=false;
	public static bool TimeBombUsed=false;
	public static bool isGasCylinderLevel=false;
	public static bool CinematicHasPlayed=false;
	public static bool OnNextPressed=false;
	public static int lastSurvKilled=0;
	public static int cashcollected=0;
	public static int level=0;
	
	public static int tutorialIncremental=0;
	public static int ladderPipeIncremental=0;
	
	public static int sneakMode=0;
	public static int fireExtinguisherTutorial=0;
	public static int gunFireTutorial=0;
	public static int gunFireRotateTutorial=0;
	public static bool isFire=false;
	public static bool isTourchUsing=false;
	public static bool isUsingOtherComponent=false;

	public static bool initalReached=false;
	public static bool ComputerRoomReached=false;
	public static bool ComputerRoomLevel=false;
	public static bool DoorOpened=false;
	public static bool CardEquiped=false;
	public static bool PushButtonPressed=false;
	public static bool PullButtonPressed=false;
	public static int finalroom=0;
	public static string  Password="1234";
	public static bool InDoorCollider=false;
	public static int enemieskilledinSession=0;

	public static bool isSuperPressedBtn=false;
	public static int StarsEarned = 0;

	public  static string TutorialStatement=string.Empty;


	/// <summary>
	/// BRONZE, SILVER and GOLD map to 0, 1 and 2 in declaration order.
	/// </summary>
	public enum Medals{

		BRONZE,
		SILVER,
		GOLD
	}
	public static int tutorial_state=0;
	public static int superMoveEnemyCount=0;

	public static bool WeaponEquippedLevel=false;
	public static bool CCTVFirstLevel=false;
	public static bool FirstLaserLevel=false;
	public static int NoOfKeys=0;
	public static int NoOfTimeBombs=0;
	public static int NoOfGasCylinders=0;
	public static bool FromNextOrMenu=false;
	public static bool GuardKeyLevel=false;
	public static bool KeyEquipped=false;
	public static bool shouldRotateCamera=false;
	public static bool showTruck=false;
	public static bool isGunStraight=false;
	public static int timeToCompleteLevel=60;
	/// <summary>
	/// STRAIGHT is 0 and FOLLOW is 1.
	/// </summary>
	public enum Bullet_Pattern{
		STRAIGHT,
		FOLLOW,
	}

	public static float gunFireRate=0.07f;
	/// <summary>
	/// Read by getStore and getHud; no member of this class assigns them, so while they are null
	/// every call to those getters does a fresh tag search.
	/// </summary>
	private static NewStoreScript store;
	private static HudScript hud;
    public static string EventFlowString = string.Empty;
    public static string EventFlowString2 = string.Empty;
    public static string EventTutorialString = string.Empty;
    public static string EventTutorialFinish = string.Empty;
    public static int RATEUS_COUNTER = 0;
    public static int SHOW_RATEUS_VALUE = 3;
    public static float TIME_PER_KILL = 20f;
    public static bool isTutorialSpawningPaused = false;
	public static bool isComingFromTutorial = false;
	public static bool isBackButtonDisabled = false;
	public static bool isComingFromGameplay = false;


	
	/// <summary>
	/// Writes EventFlowString to the Unity log unless it begins with a colon; an empty string does
	/// not begin with one, so it is logged as an empty line.
	/// </summary>
	public static void ReportEventFlowString()
	{
		if(!EventFlowString.StartsWith(":"))
		{
			Debug.Log(EventFlowString);
			
		}
	}
	
	public static int levelKillPoints=0;

    public static string GangName = string.Empty;

    /// <summary>
    /// These caches start out null, and the weapon helpers below treat null as meaning no server
    /// data is loaded yet.
    /// </summary>
    public static gangBO CachedServerData_GangBO = null;
    public static List<WeaponInfo> CachedServerData_Weapons = null;
    public static int CURRENT_EPISODE = 1;
    public static bool ShouldShowLevelUp = false;
    public static bool IsBackAllowed = false;

    public static WeaponInfo discountedWeaponInfo = null;
    public static bool shouldShowUpgradeSuggestion = false;

    public static int UpgradeSuggestionType = 0;

    public static bool hasPlayedWithPromo = false;
    public static bool retryWithPromoTank = false;
    public static bool PlayerWasHeavilyDamaged = false;
    public static int EnemiesThatTookMoreThanTwoHits = 0;

    public static float DailyTimer = -2f;
    public static float WeeklyTimer = -2f;
    public static float MonthlyTimer = -2f;

    /// <summary>
    /// The getter always returns false and the setter discards the assigned value, so writes to
    /// this property have no effect.
    /// </summary>
    public static bool shouldShowPromoWeapon
    {
        get {return false;}
        set { }
    }

	/// <summary>
	/// Writes through ServerPreference, while getPlayerCoins reads through PreferenceManager; the
	/// increment and decrement helpers rely on both naming the same stored total.
	/// </summary>
	public static void setPlayerCoins(int pCoins) {
		ServerPreference.SetGold(pCoins);
	}

	/// <summary>
	/// Because str is passed by ref, the caller's variable is changed only when it contains root;
	/// for example, with str "A:B", root "B" and append ":C", str becomes "A:B:C" and is logged.
	/// Otherwise nothing changes and nothing is logged.
	/// </summary>
	public static void AppendIfContainsAndLog(ref string str, string append, string root)
	{
		if(str.Contains(root))
		{
			str = str + append;
			LogGAEvent(str);
		}
	}

	/// <summary>
	/// Any mode other than ESCAPE or RIOT gives "Survival:"; every result ends with a colon.
	/// </summary>
	public static string Return_Game_Mode()
	{
		if(SelectedGameMode == GAME_MODE.ESCAPE)
			return "Escape:";
		if(SelectedGameMode == GAME_MODE.RIOT)
			return "Riot:";
		return "Survival:";
	}

	public static bool ColorChangedVariable = true;
	public static bool DoorCollider = false;
	public static bool family_die = false;
	public static bool is_in_collider = false;
	public static int FileCutRemains = 3;

	/// <summary>
	/// Store item ids numbered 1 through 8.
	/// </summary>
	public static class StoreItem
	{
        public const int Item1 = 1;
        public const int Item2 = 2;
        public const int Item3 = 3;
        public const int Item4 = 4;
        public const int Item5 = 5;
        public const int Item6 = 6;
        public const int Item7 = 7;
        public const int Item8 = 8;
	}

	/// <summary>
	/// Scene names given as strings; each must match a scene name in the build for a load by name
	/// to find it.
	/// </summary>
	public static class SceneName
	{
        public const string Gameplay        = "GhostTownEscape";
        public const string Loading         = "LoadingScene";
        public const string Menu            = "Menu";
        public const string ServerHandShake = "ServerLogin";
		public const string CineMatics 		= "cinematics2";
	}


	/// <summary>
	/// SG_5, which is 20, is the tank multiplier in getLevelKP.
	/// </summary>
	public const int SG_1 = 8;
	public const int SG_2 = 9;
	public const int SG_3 = 10;
	public const int SG_4 = 11;
	public const int SG_5 = 20;
	public const int SG_6 = 21;
	public const int SG_7 = 22;
	public const int SG_8 = 23;


    public const int WEAPON_PURCHASE_CURRENCY_CASH = 1;
    public const int WEAPON_PURCHASE_CURRENCY_GOLD = 2;

    public const int ENERGY_REFILL_COST = 23;
    public const int HEALTH_REFILL_COST = 10;
    public const int ExpTriggerLevelForPromo = 2130;

	public static string IAPEventFlowString = string.Empty;
	
	
	public static string TANK3D_TAG_FAMILY = "Family";
	public static string TANK3D_TAG_PLAYER = "Fireman";
	public static string TAG_PLAYER_POSITION = "PlayerPosition";
	public static string TANK3D_TAG_ENEMY = "EnemyTank";

	public static string Kill_BONUS_MANAGER = "KillBonusManager";
	
	public static string TANK3D_TAG_AIRATTACK = "AirAttack";
	
	public static string TANK3D_TAG_SAM = "Submarine";
	
	public static string TANK3D_TAG_ENEMY_WEAPON = "EnemyWeapon";
	public static string TANK3D_TAG_ESCAPE_CHECKPOINT = "EscapeCheckPoint";

	public static string Door="Door";
	public static string HammerDoor="HammerDoor";
	public static string GlassDoor="GlassDoor";

	public static string TANK3D_TAG_HAMMER = "Hammer";
	public static string TANK3D_TAG_HAMMER_Prop = "HammerProp";
	public static string TANK3D_Fire_Extingusher = "FireExtingusher";
	public static string TANK3D_magicMove = "MagicMove";
	public static string TANK3D_Water_Hose = "WaterHose";
	public static string TANK3D_CandyStick = "CandyStick";
	

	public static string TANK3D_TAG_Wrench = "Wrench";
	public static string TANK3D_TAG_Wrench_Prop = "WrenchProp";
	public static string TANK3D_TAG_File_Prop="FileProp";

	public static string TANK3D_TAG_Bat_Prop="Bat";

	public static string TANK3D_TAG_File="File";
	public static string TANK3D_TAG_ROD="Rod";
	public static string TANK3D_TAG_TEMP = "Temp_test";

	public static bool moveLock=false;
	
	public const int DIRECTION_FRONT = 0;
	public const int DIRECTION_BACK = 1;
	public const int DIRECTION_LEFT = 2;
	public const int DIRECTION_RIGHT = 3;
	public const int LEVELS_IN_BUILD = 15;
	public const int LEVELS_IN_HardMode = 8;
	public const int TOTAL_LEVEL_POSITIONS = 8;
	public const int TOTAL_GUNS = 24;
	
	
	public const int NOT_FOUND = 404;
	
	/// <summary>
	/// Starts empty, and no member of this class adds to it.
	/// </summary>
	public static Dictionary<string,string> InApp_PriceList = new Dictionary<string, string>();
	
	
	#region TAGS
	public static class TAGS
	{
		public const string T_CAMERA_HOLDER = "cameraholder";
		public const string CAMERA_SHIFT_POINTS = "switchCam";
		public const string SELECTABLE_OBJECTS = "ObjectPickUp";
		public const string ACTIONABLE_OBJECTS = "ObjectAction";
		public const string ZOOM_OBJECTS = "ObjectZoom";
		public const string MUG = "MUG";
		public const string InfoList= "InfoList";
		public const string T_AXE ="Axe";
		public const string T_CarMovement = "CarMovement";
		public const string Eating = "Eating";
		public const string Dancing = "Dancing";
		public const string GoToIdle = "GoToIdle";
		public const string BasketPickUp = "BasketPickUp";
		public const string BasketThrowToTable = "BasketThrowToTable";
		public const string CryForHelp = "CryForHelp";
		public const string Idle = "StandIdle";
		public const string SwimIdle = "SwimIdle";
		public const string Swimming = "Swimming";
		
	}
	#endregion
	
	#region DAMAGE_CONSTANTS
	//Weapon Damage
	public static class WeaponDamage
	{
		public const float DEFAULT = 5;
	}
	#endregion
	
	#region NAME_TAGS
	public static class LevelNames
	{
		public const string GamePlayScene = "IslandSurvivalEscape";
	}
	
	public const string N_EXITTRIGGER="ExitTrigger";
	#endregion
	
	#region Utility

	/// <summary>
	/// Searches the cached list front to back and returns the first entry whose id matches. It
	/// returns null both when the cache is null and when no entry matches, so callers cannot tell
	/// those cases apart from the result.
	/// </summary>
	public static WeaponInfo GetWeaponInfo(int id)
	{
		if(CachedServerData_Weapons==null)
			return null;
		
		for(int a=0;a<CachedServerData_Weapons.Count;a++)
		{
			if(CachedServerData_Weapons[a].id==id)
			{
				return CachedServerData_Weapons[a];
				
			}
		}
		return null;
	}
	
	/// <summary>
	/// Adds one to the count of every cached entry whose id matches, so duplicate ids are each
	/// incremented; it returns without effect while the cache is null.
	/// </summary>
	public static void setIsGunUnLocked(int id,bool flag)
	{
		if(CachedServerData_Weapons==null)
			return;
		
		for(int a=0;a<CachedServerData_Weapons.Count;a++)
		{
			if(CachedServerData_Weapons[a].id==id)
			{
				CachedServerData_Weapons[a].count++;
			}
		}
		
	}
	
	/// <summary>
	/// Calls PreferenceManager.getPlayerCoins twice, once for the log line and once for the
	/// returned value.
	/// </summary>
	public static int getPlayerCoins()
	{
		Debug.Log ("lordetec-Constants-getPlayerCoins"+PreferenceManager.getPlayerCoins());
		return PreferenceManager.getPlayerCoins();
	}
	
	public static int getPlayerCash()
	{
		Debug.Log ("lordetec-Constants-getPlayerCash"+PreferenceManager.getPlayerCash());
		return PreferenceManager.getPlayerCash();
	}
	/// <summary>
	/// Reads the current total, subtracts, and writes it back with no lower bound, so decrementing
	/// 50 from 30 stores -20; callers must check the balance first.
	/// </summary>
	public static void decrementPlayerCoins(int decrementBy)
	{
		setPlayerCoins(getPlayerCoins()-decrementBy);
	}
	
	/// <summary>
	/// Same read-modify-write as decrementPlayerCoins: with 30 stored, incrementBy 20 writes 50.
	/// </summary>
	public static void incrementPlayerCoins(int incrementBy)
	{
		setPlayerCoins(getPlayerCoins()+incrementBy);
	}
	
	public static void setPlayerCash(int pCash)
	{
		ServerPreference.SetCash(pCash);
	}	
	public static int getPlayerXp()
	{
		return PreferenceManager.getXP();
	}
	
	/// <summary>
	/// Greedy word wrap on single spaces. Each word is appended to the current line with a leading
	/// space, and when that would make the line longer than lineLength, the line is emitted
	/// followed by a newline and the word starts a new line. Trace for "aa bb cc" with lineLength
	/// 5: line becomes " aa" (length 3); " aa bb" is 6, which is over 5, so " aa\n" is emitted and
	/// line becomes "bb"; "bb cc" is exactly 5 and is kept; the result " aa\nbb cc" loses its first
	/// character and becomes "aa\nbb cc". A single word longer than lineLength stays on one line
	/// unbroken.
	/// </summary>
	public static string ResolveTextSize(string input,int lineLength) 
	{
		string[] wordsArray=input.Split(' ');
		string results= string.Empty;
		string line=string.Empty;
		string lineTemp= string.Empty;
		
		foreach (var word in wordsArray) 
		{
			// Only the first line picks up a leading space here, because after a break line is set
			// to the bare word.
			lineTemp = line + " " + word;
			if (lineTemp.Length > lineLength)
			{
				results += line + "\n";
				line = word;
			}
			else
			{
				line = lineTemp;
			}
		}
		
		results += line;
		
		// Drops the first character, which is either the leading space of the first line or the
		// newline emitted when the very first word already exceeded lineLength; an empty input
		// yields an empty string.
		return results.Substring(1,results.Length-1);
	}
	#endregion  
	
	/// <summary>
	/// Moves from toward to at a constant rate, scaled by Time.deltaTime so the run lasts about
	/// time seconds whatever the frame rate. For example, 0 to 100 over 2 seconds gives speed 50
	/// per second, about 0.83 per frame at 60 frames per second, and the shown value is truncated
	/// to an int. If time is 0 and the values differ, speed is infinite, so the loop ends after one
	/// frame and the target is shown.
	/// </summary>
	private static System.Collections.IEnumerator animateTextCoroutine(Text txt,float from,float to,float time)
	{

		// The sign of speed chooses between the counting-up loop and the counting-down loop. When
		// from equals to, speed is 0 and neither loop runs.
		float speed= (to-from)/time;
		if(speed>0)
		{
			while(from<to)
			{
				from+=speed*Time.deltaTime;
				yield return null;
				// The text is updated after the yield, so the first new number appears one frame
				// after the coroutine starts.
				txt.text=((int)from).ToString();
			}
		}
		else
			while(from>to)
		{
			from+=speed*Time.deltaTime;
			yield return null;
			txt.text=((int)from).ToString();
		}
		// The last step usually overshoots, so the exact target is written at the end.
		txt.text=((int)to).ToString();
		
	}
	/// <summary>
	/// The coroutine runs on mono, so it stops early if that MonoBehaviour is destroyed or its
	/// GameObject is deactivated, leaving txt at an intermediate number.
	/// </summary>
	public static void AnimateText(MonoBehaviour mono,Text txt,float from,float to,float time)
	{
		
		mono.StartCoroutine(animateTextCoroutine(txt,from,to,time));
		
			
	}
	/// <summary>
	/// Only writes the string to the Unity log.
	/// </summary>
	public static void LogGAEvent(string str)
	{
		Debug.Log(str);
	}
	/// <summary>
	/// Gun 1 is always unlocked. While the cache is null, the answer comes from ServerPreference.
	/// Otherwise it comes from the isUnlocked flag of the first cached entry with this id, and an
	/// id with no entry counts as locked.
	/// </summary>
	public static bool getIsGunUnLocked(int gunId)
	{
        
		if(gunId==1)
			return true;
		
		if(CachedServerData_Weapons==null)
			return ServerPreference.GetIsWeaponPurchased(gunId+1);
		
		for(int a=0;a<CachedServerData_Weapons.Count;a++)
		{
			if(CachedServerData_Weapons[a].id==gunId)
			{
				return CachedServerData_Weapons[a].isUnlocked;
					
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the angle in radians from startVect to destVect, measured from the positive x axis
	/// and ranging from -π to π; for example, start (0,0) and dest (0,1) give π/2.
	/// </summary>
	public static float getAngle(Vector2 destVect, Vector2 startVect)
	{
		float dx= destVect.x-startVect.x;

		return Mathf.Atan2(destVect.y-startVect.y,dx);
	}

	/// <summary>
	/// Clears the mission flags, the money and bonus counters, and the player dizzy state, and
	/// resets three LMC fields. Only the copCar, copter, rocket and soldier kill counters are
	/// zeroed; tank and the other kill counters keep their values.
	/// </summary>
	public static void reset ()
	{
		startMission = false;
		isGameOver=false;
		kill_count_copCar=kill_count_copter=kill_count_rocket=kill_count_soldier=0;
		LMC.g_enemiesEscaped = 0;
		LMC.totalEnemyUnitsInScene=0;
		LMC.gameplayOver=false;
		killBonus = 0;
		currentCash=currentCoin=0;
		stageBonus=0;
		isPlayerDizzy=false;
	}
	
	/// <summary>
	/// Weights kills as 1 per soldier, 2 per rocket, 4 per cop car, 10 per copter and SG_5, which
	/// is 20, per tank; for example, 3 soldiers and 1 tank give 3 + 20 = 23.
	/// </summary>
	public static int getLevelKP()
	{
		return (kill_count_soldier)+(kill_count_rocket * 2) + (kill_count_copCar * 4) + (kill_count_copter * 10) + (kill_count_tank * Constants.SG_5);
	}
	
	/// <summary>
	/// Uses the same five counters as getLevelKP with cash weights 10, 15, 65, 125 and 365; for
	/// example, 3 soldiers and 1 tank give 30 + 365 = 395.
	/// </summary>
	public static int getLevelCash()
	{
		return kill_count_soldier * 10 + kill_count_rocket *15 + kill_count_copCar * 65 + kill_count_copter * 125 + kill_count_tank * 365;
	}
	
	/// <summary>
	/// While store is null, finds the object tagged T_STORE and returns its NewStoreScript without
	/// saving it to the field. With no tagged object, the GetComponent call on null throws a
	/// NullReferenceException.
	/// </summary>
	public static NewStoreScript getStore()
	{
		if(store==null)
			return GameObject.FindGameObjectWithTag(Constants.T_STORE).GetComponent<NewStoreScript>() ;
		return store;
	}
	
	/// <summary>
	/// Uses the same lookup as getStore, with the T_HUD tag and HudScript.
	/// </summary>
	public static HudScript getHud()
	{ 
		if(hud==null)
			return GameObject.FindGameObjectWithTag(Constants.T_HUD).GetComponent<HudScript>() ;
		return hud;
	}
	
	/// <summary>
	/// Finds the object tagged SoundContainer and returns the AudioSource on its direct child named
	/// id. There are no null checks, so a missing container or child raises an exception instead of
	/// returning null.
	/// </summary>
	public static AudioSource getAudioFromContainer(string id)
	{
		return GameObject.FindGameObjectWithTag("SoundContainer").transform.FindChild(id).GetComponent<AudioSource>();
	}
}

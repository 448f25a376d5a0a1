/*
 * Holds one stick-man level's setup as inspector-editable fields. These cover the scene choice,
 * music, lighting and day-night setting, spawn transforms for the player and companions, and
 * arrays of civilians, hurdles and kids. There are also references to keys, weapons, cameras,
 * lasers, fences and similar props, plus flags that switch level rules such as ending on detection
 * or escaping after all enemies are killed. It declares no methods, so every value here is data
 * read elsewhere.
 */
using UnityEngine;

public class StickManSpawnDef:MonoBehaviour
{

    /// <summary>
    /// Defaults to DormeEscape unless changed in the inspector.
    /// </summary>
    public SceneSpawnManager.SceneNames SceneName = SceneSpawnManager.SceneNames.DormeEscape;
	public int LevelPoint = 10;
	public LightsSpawner[] Lights;
	public Texture playerStartTexture;
	/// <summary>
	/// The Range attribute limits only the inspector slider to 0 through 9; values assigned from
	/// code are not clamped.
	/// </summary>
	[Range(0,9)]public int BGMusicID = 0;
	public GameObject[] FireStuff;
	public int[] Floors;
	public GameObject[] Doors;
	public bool LevelFailOnPlayerDetection = false;
	public int InitialCamType;
	public Transform playerPosition;
	public GameObject TutorialColliderObj;
	public Transform friendPosition;
	public Transform wifePosition;
	public LevelPositionData[] positions;
	public Civilians_requirements[] civilians;
	public hurdlesData[] hurdle_positions;
	public kids_data[] kids_positions;
	public string levelDescription;
	public string Target_Tag;
	/// <summary>
	/// Inspector slider limited to 0 through 24, defaulting to the midpoint 12; code assignments
	/// are not clamped.
	/// </summary>
	[Range(0f,24f)] public float DayNightSlider = 12f;
	public bool randomBGSound = true;
	public int magicRange = 2;
	public int levelDuration = 180;
	public bool isEscapeLevel;
	public bool EscapeAfterKillAll;
	public Transform EscapeCheckPint;
	public Transform SafeArea; 
	
	/// <summary>
	/// Default 20, in the same units as other ranges in this component.
	/// </summary>
	public float freezeRange = 20;
	
	public float runThreshold;
	public Constants.CAMERA_ANGLE CameraAngle;
	// 4.3 variables
	public HintDesc[] PopUpDes;
	
	//4.2 variables
	public Transform HammerPos;
	public Transform WrenchPos;
	public Transform Bat;
	public Transform GameCompleteObject;
	public Transform Key;
	public Transform firstAid;
	public Transform foodItem;
	public Transform gun;
	/// <summary>
	/// An array, so a level can place several wrong keys, or none.
	/// </summary>
	public Transform[] WrongKey;
	public Transform Lever;
	public Transform TelePort;
	public int finalDestRoomNo;

	//4.4 variables
	public Transform[] CameraPositions;
	public Transform PlayerCamPos;
	public Transform ComputerRoomPos;
	public Transform[] SniperPositions;
	public GameObject[] FencePositions;
	public GameObject[] LaserPositions;
	public GameObject[] SpiderWebPositions;
	
	//4.5 variables
	public Transform[] SearchLightPositions;
	public Transform[] InvisibleLaserPositions;
	public TextMesh[] TextOnWall;
	public string password;

	//4.6 levels
	public bool GuardKeyLevel;
	
	//4.7 levels
	public bool ElectricFenceLevel;
	
	//researchLab variables
	public Transform CardPosition;
	public Transform GasCylinder;
	
	//usa variables
	public Transform DiamondPosition;
	public int RewardType;
	public Transform TimeBomb;

	//4.9 levels
	public Transform KnifePos;
	public Transform SecondCameraPos;

    //new settings
    public bool level_complete_all_enemies_killed;

    public bool isInSnow;
    public bool isSnowFall;
}

/*
 * Holds one level's setup as inspector fields: spawn transforms for the player and partners,
 * transforms and text meshes for doors, keys, bombs, gas cylinders, lasers, cameras and other
 * props, and flags that select which level mechanics apply. The class declares no methods and only
 * carries the values set on its object. Its groups of fields are marked by the level series they
 * serve.
 */
using UnityEngine;

public class LevelSpawnDef : MonoBehaviour {
	public Transform playerPosition;
	public Transform wifePosition;
    public Transform GirlFriendPosition;
	public LevelPositionData[] positions;

    public string levelDescription;
	public string Target_Tag;

    public bool isEscapeLevel;
    public Transform EscapeCheckPint;
    public Transform SafeArea; 

    public int levelDuration = 180;

    /// <summary>
    /// Paired with initaL_check_pos, which gives the transform this flag refers to.
    /// </summary>
    public bool initaL_check_point;
    public float runThreshold;
    public Transform initaL_check_pos;
    public Transform lockedDoor;

    //4.7 levels
    public bool MovingPartnerLevel;

    //4.6 levels
    public bool isGrenadeLevel;
    public bool thirdCheckPoint;
    public bool isGasCylinderLevel;

    //4.5 levels
    public bool ComputerRoomLevel;

    /// <summary>
    /// Arrays may be empty in levels that do not use the matching mechanic.
    /// </summary>
    public Transform[] CCTVCameraPos;
    public Transform ComputerRoomPos;

    //4.4 levels
    public bool WeaponLevel;
    public bool CCTVFirstLevel;
    public bool FirstLaserLevel;

    public Constants.CAMERA_ANGLE CameraAngle;

    public Transform[] LaserFencePos;

    //4.3 levels
    public HintDesc[] PopUpDes;

    //4.2 levels
    public Transform CardPosition;
    public Transform[] LockedDoors;
    public Transform[] Keys;
    public Transform[] TimeBombs;
    public Transform[] BlockedDoors;
    public Transform[] Gas_Cylinders;
    public Transform[] GuardDoors;
    public TextMesh[] TextOnWall;
    /// <summary>
    /// Stored next to TextOnWall as a plain string with no checks here.
    /// </summary>
    public string password;

    public Transform TelePort;
}

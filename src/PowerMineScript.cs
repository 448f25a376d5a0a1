/*
 * Lays rings of pooled mines around the player, fifteen slots per ring, with the ring count set by
 * the saved mine level. minesStatus marks slots holding a live mine; deployMines fills only empty
 * ones, and onMineDestroyed, fed by MineItemScript's static event, frees them again. resetPower
 * recycles planted mines and rebuilds the grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class PowerMineScript : MonoBehaviour
{
    private float mineRadius = 10;
    private const int TOTAL_MINES = 15;
    private const float MINE_DEFAULT_RADIUS = 10;
    private const float MINE_POS_STEP = 3;

    private const float BASE_MINE_DAMAGE = 12;
    private const float MINE_DAMAGE_STEP = 6;

    public MineItemScript minePrefab;

    public GameObject player;

    int minePowerLevel;
    int rows;
    bool[,] minesStatus;
    float angleStep;

    float mpX, mpZ;
    List<MineItemScript> plantedMinesList;

    void OnEnable()
    {
        MineItemScript.OnMineRecycled += onMineDestroyed;
    }

    void OnDisable()
    {
        // Unsubscribing keeps the static event from calling this component while it is disabled.
        MineItemScript.OnMineRecycled -= onMineDestroyed;
    }

    // Use this for initialization
    void Start()
    {
        mineInit();
        ObjectPool.CreatePool<MineItemScript>(minePrefab, rows * TOTAL_MINES);
    }

    public void deployMines()
    {
        float angle = 0;
        Vector3 myPos = player.transform.position;
        float rad = 0f;
        mineRadius = MINE_DEFAULT_RADIUS;
        float damage = BASE_MINE_DAMAGE;

        for (int row = 0; row < rows; row++)
        {
            for (int col = 0; col < TOTAL_MINES; col++)
            {
                if (!minesStatus[row, col])
                {
                    minesStatus[row, col] = true;

                    rad = angle * Mathf.Deg2Rad;

                    mpX = (myPos.x + (mineRadius * Mathf.Cos(rad)));
                    mpZ = (myPos.z + (mineRadius * Mathf.Sin(rad)));

                    Vector3 pos = new Vector3(mpX, myPos.y, mpZ);
                    MineItemScript mineItem = ObjectPool.Spawn<MineItemScript>(minePrefab);
                    mineItem.onSpawn(row, col, damage + minePowerLevel, pos);
                    plantedMinesList.Add(mineItem);
                }
                // The angle advances even for occupied slots, so every slot keeps a fixed position
                // around the ring.
                angle += angleStep;
            }
            damage += MINE_DAMAGE_STEP;
            // Each ring is offset by half a step and pushed outward: with 24 degree steps, ring 0
            // sits at radius 10 with base damage 12, ring 1 at radius 13 starting 12 degrees later
            // with 18, ring 2 at 16 with 24, each plus the mine level.
            angle += angleStep / 2;
            mineRadius += MINE_POS_STEP;
        }
    }

    public void resetPower()
    {
        for (int i = 0; i < plantedMinesList.Count; i++)
        {
            if (plantedMinesList[i].gameObject != null && plantedMinesList[i].gameObject.activeSelf)
            {
                Debug.Log("simple recycle");
                plantedMinesList[i].onSimpleRecycle();
            }
        }
        mineInit();
    }

    void mineInit()
    {
        plantedMinesList = new List<MineItemScript>();

        minePowerLevel = PreferenceManager.getMinesLevel();
        // The larger threshold is tested first, so a level meeting both conditions gives five
        // rings.
        if (minePowerLevel >= Constants.LV_AIRSTRIKE_3)
        {
            rows = 5;
        }
        else if (minePowerLevel >= Constants.LV_AIRSTRIKE_2)
        {
            rows = 3;
        }
        else
        {
            rows = 1;
        }
        minesStatus = new bool[rows, TOTAL_MINES];
        angleStep = 360f / TOTAL_MINES;
    }

    void onMineDestroyed(int row, int col)
    {
        minesStatus[row, col] = false;
    }
}

/*
 * Runs one air strike. It resets the jet to its recorded start, points it level toward the player,
 * and flies it forward every frame. When the jet passes over the player along z, it spawns the
 * level-dependent number of pooled bombs with random tilts. Five seconds later it stops the
 * flight, raises OnAirstrikeComplete and hides the jet. setPowerDetails must run before the pool
 * is created, because the pool is sized from its bomb count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AirStrikeScript : MonoBehaviour
{
    private const float MAX_THROW_ANGLE = 15f;
    private const float DROP_BOMB_DISTANCE = 0.2f;
    private const float ROTATION_SPEED = 100f;
    public float SPEED = 100f;
    public GameObject player;
    public GameObject jet;
    public AirStrikeBomb bombPrefab;
    private float distance;
    private int mAirStrikeLevel;
    private int mTotalBombs;
    private bool bombsDropped = false;
    private Vector3 startingPos;
    public AudioSource jetSound;
    public AudioSource launchSound;
    /// <summary>
    /// Raised once per strike, five seconds after the bombs drop, just before the jet is hidden.
    /// </summary>
    public static event Action OnAirstrikeComplete;

    void Start()
    {
        setPowerDetails();
        ObjectPool.CreatePool<AirStrikeBomb>(bombPrefab, mTotalBombs);
    }

    public void launchStrike()
    {
        resetPowerSettings();
        StartCoroutine("moveJets");
        Methods.playSound(jetSound);
    }

    public void resetPowerSettings()
    {
        bombsDropped = false;
        jet.SetActive(true);
        // startingPos was captured from the jet's position in Start, so each strike begins from
        // that same spot.
        jet.transform.position = startingPos;
        jet.transform.LookAt(player.transform.position);
        // Keeps only yaw and roll from LookAt, which zeroes pitch so the jet flies level instead
        // of diving toward the player.
        jet.transform.eulerAngles = new Vector3(0, jet.transform.eulerAngles.y, jet.transform.eulerAngles.z);
        setPowerDetails();
    }

    IEnumerator moveJets()
    {
        while (true)
        { 
            yield return new WaitForEndOfFrame();
            // Only the z separation is checked, so the drop triggers as the jet crosses the
            // player's z plane, whatever the x offset; within half a frame's flight of it, so a
            // fast jet cannot step over it. bombsDropped makes sure the drop happens once per strike.
            distance = jet.transform.position.z - player.transform.position.z;
            if (Mathf.Abs(distance) < Mathf.Max(DROP_BOMB_DISTANCE, SPEED * Time.deltaTime / 2) && !bombsDropped)
            {
                Methods.playSound(launchSound);
                bombsDropped = true;
                float rotZ, rotX;
                for (int i = 0; i < mTotalBombs; i++)
                {
                    // Random.Range with ints returns 0 to 99, so the sign is +1 for 51 of the 100
                    // values and -1 for the other 49. Each bomb then gets a tilt of up to 15
                    // degrees on x and z.
                    rotZ = UnityEngine.Random.Range(0, 100) <= 50 ? 1 : -1;
                    rotX = UnityEngine.Random.Range(0, 100) <= 50 ? 1 : -1;
                    AirStrikeBomb bomb = bombPrefab.Spawn(jet.transform.position, Quaternion.Euler(rotX * UnityEngine.Random.Range(0, MAX_THROW_ANGLE), 0, rotZ * UnityEngine.Random.Range(0, MAX_THROW_ANGLE)));
                    bomb.dropBomb(player.transform.position.y);
                }
                StartCoroutine("recycleSelf");
            }
            // The jet keeps flying forward after the drop until recycleSelf stops this coroutine.
            jet.transform.position += jet.transform.forward * SPEED * Time.deltaTime;
        }
    }

    IEnumerator recycleSelf()
    { 
        yield return new WaitForSeconds(5f);
        StopCoroutine("moveJets");
        if (OnAirstrikeComplete != null) OnAirstrikeComplete();
        jet.SetActive(false);
    }

    /// <summary>
    /// Because this runs again in resetPowerSettings after the jet has been moved back, startingPos
    /// is reset to the same spot. Higher thresholds are checked first, so level 3 or above gives 18
    /// bombs, level 2 gives 14, and anything lower gives 10.
    /// </summary>
    public void setPowerDetails()
    {
        startingPos = jet.transform.position;
        mAirStrikeLevel = PreferenceManager.getAirStrikeLevel();
        if (mAirStrikeLevel >= Constants.LV_AIRSTRIKE_3)
        {
            this.mTotalBombs = 18;
        }
        else if (mAirStrikeLevel >= Constants.LV_AIRSTRIKE_2)
        {
            this.mTotalBombs = 14;
        }
        else
        {
            this.mTotalBombs = 10;
        }
        // Damage grows by 5 per level. For example, level 2 gives 30 + 2 * 5 = 40.
        Constants.AIRSTRIKE_DAMAGE = Constants.AIR_STRIKE_BASE_DAMAGE + mAirStrikeLevel * Constants.SPECIAL_POWER_DAMAGE_UPGRADE;
    }
}

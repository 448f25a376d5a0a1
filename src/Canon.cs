/*
 * Spawns bullets from a pooled prefab at a given transform, in a straight or homing pattern.
 * setFire stores the muzzle transform, then either schedules one shot after startDelay for the
 * player side, or starts a coroutine that waits startDelay and fires every rateOfFire seconds
 * until stopCPUFire. Player-fired cannons read their damage from saved preferences at Start, and
 * every bullet receives this cannon's side and damage through onSpawn. triggerOn and triggerOff
 * only set flags and start no shots themselves.
 */
using UnityEngine;
using System.Collections;

#pragma warning disable 0618

public class Canon : MonoBehaviour
{
    public Bullet bulletPrefab;
    public float rateOfFire = 0.25f;
    public float angleOfFire = 90;
    /// <summary>
    /// Fire calls straightFire or followFire from this value; a value without a case fires nothing.
    /// </summary>
    public Constants.Bullet_Pattern mBulletPattern;

    public int numberOfBullets = 2;
    public float bulletSpeed = 10;
    public float startDelay = 1;
    public float followShotTolerance = 2f;

    public bool isPlayerBullet = true;
    public bool isTriggerOn = false;
    public bool isFiredByPlayer = true;

    private bool isFiring = false;
    /// <summary>
    /// Muzzle transform set by setFire; getBullet reads its position and rotation, so setFire must
    /// run before any shot.
    /// </summary>
    private Transform BulletTransform;

    public float mBulletDamage = 0f;

    void Start()
    {
        if (isFiredByPlayer)
        {
            setBulletDmaage();
        }
        if (isTriggerOn)
            triggerOn();

        // Sets up the pool for bulletPrefab that getBullet spawns from.
        ObjectPool.CreatePool<Bullet>(bulletPrefab);
    }

    void Update()
    {
    }

    public void triggerOn()
    {
        isTriggerOn = true;

        if (!isFiring)
        {
            isFiring = true;
        }
    }

    public void triggerOff()
    {
        isTriggerOn = false;
    }

    public void setFire(Transform posTransform)
    {
        BulletTransform = posTransform;

        // The player side fires a single shot after startDelay seconds; the CPU side keeps firing.
        if (isFiredByPlayer)
            Invoke("Fire", startDelay);
        else
            StartCoroutine("continuousFire", startDelay);
    }

    public void stopCPUFire()
    {
        StopCoroutine("continuousFire");
    }

    private void Fire()
    {
        // Skips the shot when the object has been deactivated.
        if (!gameObject.activeSelf)
            return;

        switch (mBulletPattern)
        {
            case Constants.Bullet_Pattern.STRAIGHT:
                straightFire();
                break;
            case Constants.Bullet_Pattern.FOLLOW:
                followFire();
                break;
        }

        //reset isFiring
        if (!isTriggerOn)
            isFiring = false;
    }

    /// <summary>
    /// First shot after delay, then one every rateOfFire seconds; with delay 1 and rate 0.25, shots
    /// fall at 1, 1.25 and 1.5 seconds and so on.
    /// </summary>
    IEnumerator continuousFire(float delay)
    {
        yield return new WaitForSeconds(delay);
        while (true)
        {
            Fire();
            yield return new WaitForSeconds(rateOfFire);
        }
    }

    private void straightFire()
    {
        Bullet bullet = getBullet();
        // Speed is set after spawning and before fire, because the bullet reads shootSpeed while
        // it moves.
        bullet.shootSpeed = bulletSpeed;
        bullet.fire();
    }

    private void followFire()
    {
        GameObject target;
        if (isFiredByPlayer)
        {
            // The player side aims at the first object found with the enemy tag and skips the shot
            // when there is none; the CPU side aims at the Player-tagged object.
            target = GameObject.FindGameObjectWithTag("enemy");
            if (target == null)
                return;
        }
        else
            target = GameObject.FindGameObjectWithTag("Player").gameObject;

        Bullet bullet = getBullet();
        bullet.shootSpeed = bulletSpeed;
        // shootSpeed moves the bullet, while the speed argument feeds its distance counter, which
        // delays the start of homing.
        bullet.startFollowShot(target, bulletSpeed, followShotTolerance);
    }

    private Bullet getBullet()
    {
        Bullet bullet = bulletPrefab.Spawn(BulletTransform.position, BulletTransform.rotation);
        // onSpawn also resets the bullet's travelled distance, which a reused pooled bullet needs.
        bullet.onSpawn(isPlayerBullet, mBulletDamage);
        return bullet;
    }

    private void setBulletDmaage()
    {
        // Damage comes from saved preferences for the currently selected gun.
        mBulletDamage = PreferenceManager.getAirGunAttack(Constants.currentSelectedGunAttack);
    }
}

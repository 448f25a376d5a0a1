/*
 * Moves a pooled projectile either straight ahead for a fixed distance or homing on a target, and
 * hands it back through Recycle when done. The owner calls onSpawn to set side and damage and
 * reset the distance counter, then fire for a straight shot or startFollowShot for a homing one.
 * getBulletDamage returns the damage stored by onSpawn. Disabling the object stops whichever
 * flight coroutine is running.
 */
using UnityEngine;
using System.Collections;

#pragma warning disable 0414

public class Bullet : MonoBehaviour
{
    public bool isPlayerBullet = false;
    public Explosion explosionPrefab;
    private float BULLET_Z = 5.0f;
    private float X_SPEED = 15.0f;
    private float Y_SPEED = 10.0f;
    /// <summary>
    /// A homing shot flies straight until it has covered this distance, then starts turning toward
    /// its target.
    /// </summary>
    private const float FOLLOW_SHOT_DELAY_DISTANCE = 10.0f;

    public float shootDistance;
    public float shootSpeed;
    private float damage = 0f;
    private GameObject target;
    private float tolerance;
    /// <summary>
    /// Reset only in onSpawn, so a reused bullet needs onSpawn before each flight or it starts with
    /// the previous flight's distance.
    /// </summary>
    private float travelledDistance;

    private float lastAngle = 0.0f;

    void OnEnable()
    {
    }

    void OnDisable()
    {
        // Ends the running flight coroutine when the pooled bullet is deactivated, so a recycled
        // bullet does not keep moving.
        StopAllCoroutines();
    }

    public void onSpawn(bool isPlayerBullet, float pDamage)
    {
        this.isPlayerBullet = isPlayerBullet;
        this.damage = pDamage;
        travelledDistance = 0.0f;
    }

    public void fire()
    {
        StartCoroutine(Shoot());
    }
    IEnumerator Shoot()
    {
        // Each frame adds speed times frame time to both the counter and the position; with
        // shootSpeed 10 and shootDistance 20 the flight ends after about two seconds.
        while (travelledDistance < shootDistance)
        {
            travelledDistance += shootSpeed * Time.deltaTime;
            transform.position += transform.forward * (shootSpeed * Time.deltaTime);

            yield return 0;
        }
        //spawn explosion for missed bullet
        explosionPrefab.Spawn(transform.position);
        this.Recycle();
    }

    public void startFollowShot(GameObject pTarget, float speed, float tol)
    {
        target = pTarget;
        // X_SPEED feeds only the distance counter that delays turning, while the movement itself
        // uses shootSpeed, which the caller sets separately.
        X_SPEED = speed;
        Y_SPEED = speed;
        tolerance = tol;

        StartCoroutine(followShot());
    }

    IEnumerator followShot()
    {
        while (true)
        {
            // The step for each frame runs at the end of that frame rather than during Update.
            yield return new WaitForEndOfFrame();

            // A destroyed target compares equal to null in Unity, so the bullet is recycled and
            // the loop ends.
            if (target == null)
            {
                this.Recycle();
                yield break;
            }

            travelledDistance += X_SPEED * Time.deltaTime;

            // Interpolation factor is deltaTime times 15: at 60 frames per second that covers
            // about a quarter of the remaining angle each frame.
            if (travelledDistance > FOLLOW_SHOT_DELAY_DISTANCE)
            {
                transform.rotation = Quaternion.Lerp(transform.rotation,
                    Quaternion.LookRotation(target.transform.position - transform.position),
                    Time.deltaTime * 15f);
            }

            transform.position += transform.forward * shootSpeed * Time.deltaTime;
        }
    }


    private void calculateProjectile()
    {
        if (target == null)
        {
            transform.localRotation = Quaternion.Euler(0, 0, 90f);
            return;
        }
        // Vector3.Angle treats both positions as vectors from the world origin and returns the
        // angle between them in degrees.
        float angle = Vector3.Angle (target.transform.position, transform.position);
		float degree = 57.29578f * angle;
        transform.localRotation = Quaternion.Euler(0, degree, 0);
        lastAngle = degree;
    }

    public float getBulletDamage()
    {
        return damage;
    }
}

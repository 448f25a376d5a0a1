/*
 * Enemy variant that turns its whole body toward the player while firing and kicks its gun model
 * on each shot. Spawn, movement, damage and the shot loop come from EnemyScript_old, which calls
 * these overrides.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyCommandoScript : EnemyScript_old
{
    private const float speed = 200f;

    public GameObject gunObject;
    Vector3 baseGunScale;

    public void onRocketSpawnSAD(EnemyDO pData)
    {
        // Passes no exit, since only the PointAtoB movement reads it.
        onSpawn(pData, null);


    }
    public void onRocketSpawnPAB(EnemyDO pData, Transform exitTransform)
    {
        onSpawn(pData,exitTransform);


    }

    public override void OnStartingFire()
    {
		baseGunScale = gunObject.transform.localScale;
		if( animScript != null )
		{
            Debug.Log("lets fire");
            animScript.playAnim(ANIMSTATES.Infantry.FIRE);
		}
        StartCoroutine("moveHead");
    }

    public override void OnGunFired()
    {
		base.OnGunFired();

        // With a base scale of (1,1,1), the gun jumps to (0.7,1.3,1) and tweens back over 0.3 s.
        // baseGunScale is set in OnStartingFire, which the base class runs before its first shot.
        gunObject.transform.localScale = new Vector3(baseGunScale.x * 0.7f, baseGunScale.y * 1.3f, baseGunScale.z);

        LeanTween.scale(gunObject, baseGunScale, 0.3f);

		
    }

    public override void playDeathAnimation()
    {
        Constants.killBonus += Methods.getRandomNumber(8, 12);
        Constants.kill_count_rocket++;
        StopCoroutine("moveHead");
        if ( animScript != null )
        {

            animScript.playAnim(ANIMSTATES.Infantry.DEATH);
            
        }
        base.playDeathAnimation();
    }

    IEnumerator moveHead(){
        yield return new WaitForEndOfFrame();
         
        Quaternion lookOnTarget = Quaternion.LookRotation(getTarget().transform.position - transform.position);
        transform.rotation = Quaternion.RotateTowards(transform.rotation, lookOnTarget,speed * Time.deltaTime);

        yield return Methods._sync(this);
        // Restarts itself by name each step, so StopCoroutine("moveHead") at death ends the chain.
        // At 200 degrees per second and a 0.02 s frame, the body turns at most 4 degrees per step.
        StartCoroutine("moveHead");
    }
}

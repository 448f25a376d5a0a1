/*
 * Turns its object about the vertical axis on request; fire starts a coroutine that yields a
 * single frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GuidedTurretController : MonoBehaviour
{

    public float turretDamage = 10;
    public float delayBetweenFires = 0.2f;

    void Start()
    {

    }
    public void fire()
    {
        StartCoroutine(fireCorutine());
    }
    IEnumerator fireCorutine()
    {
        yield return null;
    }

    public void turnTurret(float turretTorque)
    {
        // Rotate is relative, so each call adds turretTorque degrees to the current yaw.
        this.gameObject.transform.Rotate(new Vector3(0.0f, turretTorque, 0.0f));
    }
}

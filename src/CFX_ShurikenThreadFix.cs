/*
 * When enabled, holds back emission on every particle system in the hierarchy, then one frame
 * later turns emission back on and restarts them all together.
 */
using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
    private ParticleSystem[] systems;

    void OnEnable()
    {
        systems = GetComponentsInChildren<ParticleSystem>();

        foreach (ParticleSystem system in systems)
            system.enableEmission = false;

        StartCoroutine("WaitFrame");
    }

    IEnumerator WaitFrame()
    {
        yield return null;

        foreach (ParticleSystem system in systems)
        {
            system.enableEmission = true;
            system.Play(true);
        }
    }
}

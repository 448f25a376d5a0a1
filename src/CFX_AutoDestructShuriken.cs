/*
 * Polls the particle system every half second and, once neither it nor its child systems are
 * alive, removes the object.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
    public bool OnlyDeactivate;

    void OnEnable()
    {
        StartCoroutine("CheckIfAlive");
    }

    IEnumerator CheckIfAlive()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            if (!GetComponent<ParticleSystem>().IsAlive(true))
            {
                // Deactivating keeps the object reusable, and OnEnable restarts the check when it
                // is re-enabled.
                if (OnlyDeactivate)
                {
                    gameObject.SetActive(false);
                }
                else
                    GameObject.Destroy(gameObject);

                break;
            }
        }
    }
}

/*
 * Activates this object's children one at a time and gives animated models a "CanAttack" trigger.
 * The first model gets it immediately, and RandomSelect gives it to any model.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DragonDelayedActivate : MonoBehaviour
{
    public Animator[] animModels;
    public float delayInterval = 2f;
    int Size;
    int RandomSelectNumber;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(StartAfterDelay());
        animModels[0].SetTrigger("CanAttack");

    }

    public void RandomSelect()
    {
        Size = animModels.Length;
        // Integer Random.Range excludes the upper bound, so any index from 0 to Length - 1 can be
        // picked.
        RandomSelectNumber = Random.Range(0, Size);
        animModels[RandomSelectNumber].SetTrigger("CanAttack");
    }

    IEnumerator StartAfterDelay()
    {
        // The first child is activated in the same frame as Start. With delayInterval 2 and three
        // children, activations happen at 0, 2 and 4 seconds.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(true);
            yield return new WaitForSeconds(delayInterval);
        }
    }
}

/*
 * Drives an enemy's dodge with a Dodge animator trigger, a start step and an end step. The start
 * step turns off every collider on the object and lets the animation's root motion move it, and
 * the end step restores both. DodgingStart and DodgingEnd must run as a pair, because the
 * colliders stay off until DodgingEnd or enableCollider runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyController : MonoBehaviour {
    public bool isInsideDodgeArea = false;
    public Texture[] skins;
    public Renderer skin;

	// Use this for initialization
	void Start () {
    }
    
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator DodgeHandling()
    {
        // Fires the trigger, then waits two seconds before the coroutine ends.
        gameObject.GetComponent<Animator>().SetTrigger("Dodge");
        yield return new WaitForSeconds(2.0f);
    }

    public void DodgingStart()
    {
        disableCollider();
        // Root motion lets the dodge animation move the body while its colliders are off.
        gameObject.GetComponent<Animator>().applyRootMotion = true;
    }

    public void DodgingEnd()
    {
        enableCollider();
        gameObject.GetComponent<Animator>().applyRootMotion = false;
    }

    public void enableCollider()
    {
        // GetComponents covers only colliders on this object, not on its children.
        Collider[] colliders = GetComponents<Collider>();

        foreach(Collider collider in colliders)
        {
            collider.enabled = true;
        }
    }
    public void disableCollider()
    {
        Collider[] colliders = GetComponents<Collider>();

        foreach (Collider collider in colliders)
        {
            collider.enabled = false;
        }
    }
}

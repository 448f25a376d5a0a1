/*
 * Pooled mine that takes a grid slot and damage when spawned, and on recycling tells listeners
 * through the static OnMineRecycled event which row and column it freed before returning to the
 * pool. onRecycle hides it and plays particles for 1.5 seconds first, while onSimpleRecycle skips
 * that delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MineItemScript : MonoBehaviour
{
    public ParticleEmitter particles;
    static public event System.Action<int, int> OnMineRecycled;

    int row, col;
    float damage;
    float recycleWait;

    public void onSpawn(int pRow, int pCol, float pDamage,Vector3 pos)
    {
        transform.position = pos;

        row = pRow; col = pCol; damage = pDamage;
        name = "Mine";
        GetComponent<Renderer>().enabled = true;
        GetComponent<Collider>().enabled = true;
        
    }

    public void onRecycle()
    {
         GetComponent<Renderer>().enabled = false;
        GetComponent<Collider>().enabled = false;
        particles.emit = true;
        recycleWait = 1.5f;
        StartCoroutine("disableItem");
    }

    public void onSimpleRecycle()
    {
        recycleWait = 0f;
        StartCoroutine("disableItem");
    }

    IEnumerator disableItem()
    {
        yield return new WaitForSeconds(recycleWait);
        // Raised before Recycle, so listeners free the slot while row and col still hold this
        // mine's values.
        if (OnMineRecycled != null) 
        {
            OnMineRecycled(row, col);
        }
        particles.emit = false;
        this.Recycle<MineItemScript>();
    }

    public float Damage
    {
        set { damage = value; }
        get { return damage; }
    }
}

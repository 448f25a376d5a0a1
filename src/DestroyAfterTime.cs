/*
 * Start runs as a coroutine and destroys its game object waitTime seconds after starting.
 */
using UnityEngine;
using System.Collections;

public class DestroyAfterTime : MonoBehaviour {

    public float waitTime;

    IEnumerator Start() {
        yield return new WaitForSeconds(waitTime);
        Destroy(gameObject);
    }
}

/*
 * Keeps this object facing the object tagged MainCamera: Start looks it up once, then a coroutine
 * re-aims at the end of every frame.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
public class DeathStarLookAtCam : MonoBehaviour
{
    public GameObject cam = null;
    // Use this for initialization
    void Start()
    {
        cam = GameObject.FindGameObjectWithTag("MainCamera");
        StartCoroutine(LookAtCam());
    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator LookAtCam()
    {
        
        while (true)
        {
            yield return new WaitForEndOfFrame();
            transform.LookAt(cam.transform);
        }
    }
}

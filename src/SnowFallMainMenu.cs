/*
 * Scrolls the renderer's texture vertically by recomputing its offset from a coroutine that
 * restarts at the end of every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SnowFallMainMenu : MonoBehaviour {

    public float scrollSpeed = -0.5f;
    public Renderer rend;

	// Use this for initialization
	void Start () {
        StartCoroutine(RotateConverBelt());
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    public IEnumerator RotateConverBelt()
    {
        yield return new WaitForEndOfFrame();

        // The offset comes from total elapsed time, not from added-up steps, so a skipped frame
        // never shifts it.
        float offset = Time.time * scrollSpeed;
        rend.material.SetTextureOffset("_MainTex", new Vector2(0, offset));

        StartCoroutine(RotateConverBelt());
    }
}

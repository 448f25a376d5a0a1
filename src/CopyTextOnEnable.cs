/*
 * Copies source's text into destination each time the component is enabled. With continous set, it
 * keeps copying every 0.3 s until OnDisable stops the coroutine. ForceUpdateAll copies at once for
 * every instance that FindObjectsOfType finds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CopyTextOnEnable : MonoBehaviour {
	public TextMesh source;
	public TextMesh destination;
	public bool continous = false;
	// Use this for initialization
	
	void OnEnable () 
	{
		destination.text = source.text;
		if (continous)
			StartCoroutine (slowUpdate ());
	}

	IEnumerator slowUpdate()
	{
		while(gameObject.activeSelf)
		{
			yield return new WaitForSeconds(0.3f);	// slower updates
			destination.text = source.text;	
		}
	}

	void OnDisable()
	{
		StopAllCoroutines ();
	}

	public static void ForceUpdateAll()
	{
		CopyTextOnEnable[] copiers = FindObjectsOfType<CopyTextOnEnable> ();
		for (int i = 0; i < copiers.Length; i++)
			copiers[i].destination.text = copiers[i].source.text;
	}
}

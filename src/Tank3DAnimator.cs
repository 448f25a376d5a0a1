/*
 * Shows the Arrows one after another at ArrowsPerSecond and hides them all after the last one
 * appears. Disabling leaves every non-null arrow visible.
 */
using UnityEngine;
using System.Collections;

public class Tank3DAnimator : MonoBehaviour {

	public Transform[] Arrows;
	public int ArrowsPerSecond;

	void OnEnable()
	{
		HideArrows ();
		StartCoroutine (AnimateArrows ());
	}

	void OnDisable()
	{
		foreach (Transform t in Arrows) {
			if(t != null)
				t.gameObject.SetActive (true);
		}
	}

	IEnumerator AnimateArrows()
	{
		int i = 0;
		while (true) {
			// With 4 per second, each step waits 0.25 seconds.
			yield return new WaitForSeconds (1f / ArrowsPerSecond);
		
			Arrows [i++].gameObject.SetActive (true);
			if (i == Arrows.Length) {
				 i = 0;
				HideArrows ();
			}
		}
	}
	
	void HideArrows()
	{
		foreach(Transform t in Arrows)
			t.gameObject.SetActive(false);
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

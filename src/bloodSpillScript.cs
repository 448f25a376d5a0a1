/*
 * Hides a blood decal at start by scaling it to zero, then on request grows it to a random size
 * after a delay.
 */
using UnityEngine;
using System.Collections;

public class bloodSpillScript : MonoBehaviour {
    public GameObject bloodSpill;

	// Use this for initialization
	void Start () {
        bloodSpill.transform.localScale = Vector3.zero;

    }

    /// <summary>
    /// Entry point for other scripts; it runs the coroutine on this component.
    /// </summary>
    public void spillBloodHandler()
    {
        StartCoroutine(spillBlood());
    }

    public IEnumerator spillBlood()
    {
        yield return new WaitForSeconds(1f);
        // Each axis gets its own factor between 0.7 and 1.1, and the growth takes 3 to 6 seconds
        // after a one-second wait.
        Vector3 localscale = new Vector3(Random.Range(0.7f,1.1f), Random.Range(0.7f, 1.1f), Random.Range(0.7f, 1.1f));
        LeanTween.scale(bloodSpill, localscale, Random.Range(3f, 6f));
    }
}

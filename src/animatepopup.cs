/*
 * Moves the object through the listed local positions in a loop, tweening to each one over
 * interval seconds and waiting that long before the next.
 */
using UnityEngine;
using System.Collections;

public class animatepopup : MonoBehaviour{
    public Vector3[] positions;
    int index;

    public float interval;
    // Use this for initialization
    void Start () {
        StartCoroutine(Animateflare());

    }
	
	// Update is called once per frame
	void Update () {
	
	}


    IEnumerator Animateflare()
    {
        while (true)
        {
            // The modulo wraps the index, so with 3 positions the targets run 0, 1, 2, 0, 1 and so
            // on.
            LeanTween.moveLocal(gameObject, positions[index % positions.Length], interval);
            yield return new WaitForSeconds(interval);
            index++;
        }
    }
}

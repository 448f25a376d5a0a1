/*
 * Lights the arrows one at a time, 0.1 seconds apart, keeps the last one lit for 0.1 seconds too,
 * then switches them all off at once and starts over, so the path flashes in sequence forever.
 */
using UnityEngine;
using System.Collections;

public class ArrowPathScript : MonoBehaviour {

    public Transform[] arrows;

    // Use this for initialization
    void Start ()
    {
        StartCoroutine( ShowPath() );
    }

    // Update is called once per frame
    void Update()
    {
    }

    IEnumerator ShowPath()
    {
        for( int i = 0; i < arrows.Length; i++ )
        {
            yield return new WaitForSeconds( 0.1f );

            arrows[i].gameObject.SetActive( true );
        }

        yield return new WaitForSeconds( 0.1f );

        for( int i = 0; i < arrows.Length; i++ )
        {
            arrows[i].gameObject.SetActive( false );
        }

        // With 5 arrows one pass takes about 0.6 seconds before it restarts itself.
        StartCoroutine( ShowPath() );
    }
}

/*
 * Raises or lowers a NavMeshAgent's base offset by 0.01 each frame, so the model rises out of or
 * sinks under the water, then runs the callback. bringToSurface climbs to an offset of 2 at once,
 * while hideUnderWater first waits 25 seconds and then sinks to -2.5.
 */
using UnityEngine;
using System.Collections;
using System;

public class SAMSurfaceHandler : MonoBehaviour
{
    public NavMeshAgent navMeshAgent;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void bringToSurface( Action Callback )
    {
        // The coroutine is started by its name string, so the string must match the method name
        // exactly.
        StartCoroutine( "animateBringToSurface", Callback );
    }

    IEnumerator animateBringToSurface( Action Callback )
    {

        if( navMeshAgent != null )
        {
            while( navMeshAgent.baseOffset < 2f )
            {
                if( navMeshAgent != null )
                {
                    yield return new WaitForEndOfFrame();
                    // At 0.01 per frame, rising from 0 to 2 takes about 200 frames.
                    navMeshAgent.baseOffset += 0.01f;
                }
            }

            Callback();
        }
    }

    public void hideUnderWater( Action Callback )
    {
        StartCoroutine( "animatehideUnderWater", Callback );
    }

    IEnumerator animatehideUnderWater( Action Callback )
    {
        yield return new WaitForSeconds( 25 );

        if( navMeshAgent != null )
        {
            while( navMeshAgent.baseOffset > -2.5 )
            {
                if( navMeshAgent != null )
                {
                    yield return new WaitForEndOfFrame();
                    navMeshAgent.baseOffset -= 0.01f;
                }
            }

            Callback();
        }
    }

}

/*
 * Times one span with a stopwatch that Start creates, so startTime works only after Start has run;
 * stopTime stops it and returns the elapsed whole seconds.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	
	System.Diagnostics.Stopwatch stopwatch;
	double seconds=0;
	string time;
	// Use this for initialization
	void Start () {
		//Create stopwatch for your Game object
		stopwatch = new System.Diagnostics.Stopwatch();
	}
	
	public void startTime(){
		//Start the stopwatch
		stopwatch.Reset();
		stopwatch.Start();
	}
	
	public float stopTime(){
		//Stop the stopwatch
		stopwatch.Stop();
		time = stopwatch.Elapsed.ToString();
		seconds = System.TimeSpan.Parse(time).TotalSeconds;
		Debug.Log("******Time-Elapsed::::"+seconds);
		// Rounds to the nearest second, e.g. 2.6 s returns 3.
		return Mathf.Round((float)seconds);
	}
}

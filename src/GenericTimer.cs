/*
 * Runs a timer identified by id that fills linearly over maxSecToCompleteTimer and saves its
 * fraction under that id. On resume it reloads the fraction and adds the time since the game close
 * time stored in PreferenceManager. That close time is written elsewhere, not by this class. Each
 * instance has its own state, with no single-instance guard.
 */
using UnityEngine;
using System;

public class GenericTimer : MonoBehaviour {

	public float maxSecToCompleteTimer =	600;//seconds to completely refill
	public float maxTimerValue = 100;
	public string id = "null";

	/// <summary>
	/// The fraction from 0 to 1. TimerValue scales it by maxTimerValue.
	/// </summary>
	private float timerValue = 0f;

	float timerValuePreviousSession = 0f;
	float secondsPlayed = 0;

	public string ID
	{
		get
		{
			return id;
		}
		set
		{
			id = value;
		}
	}
	public float TimerValue
	{
		get
		{
			return timerValue * maxTimerValue;
		}
		
	}
	
	public float TimerValueMax
	{
		get
		{
			return maxTimerValue;
		}
	}

	public float TimerPercentage
	{
		get
		{
			return timerValue;
		}
	}
	
	public float RemainingSeconds	//to refill completely in seconds
	{
		get
		{
			return (1f - timerValue) * maxSecToCompleteTimer;
		}
	}

	void Awake()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			print("Hook for android");
			OnApplicationPause(false);
		}
	}
	
	void Start ()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	void Update () 
	{
		secondsPlayed += Time.deltaTime;
		// Clamps at full, so the fraction never exceeds 1.
		if(secondsPlayed > maxSecToCompleteTimer)
		{
			secondsPlayed = maxSecToCompleteTimer;
		}
		timerValue = secondsPlayed / maxSecToCompleteTimer;
	}
	
	void OnApplicationPause(bool pauseStatus) 
	{
		if(pauseStatus)
		{
			PreferenceManager.setGenericTimerValue(id, timerValue);
		}
		else
		{
			print("OnApplicationResume");
			timerValuePreviousSession = PreferenceManager.getGenericTimerValue(id);
			// Example: a saved 0.25 over 600 seconds gives 150 seconds. Being away for 100 seconds
			// makes it 250, or about 0.42.
			secondsPlayed = maxSecToCompleteTimer * timerValuePreviousSession;
			DateTime gameCloseTime = PreferenceManager.getGameCloseTime();
			if(gameCloseTime != DateTime.MinValue)
			{
				secondsPlayed += (float)(DateTime.Now - gameCloseTime).TotalSeconds;
			}
			
			if(secondsPlayed > maxSecToCompleteTimer)
			{
				secondsPlayed = maxSecToCompleteTimer;
			}
			timerValue = secondsPlayed / maxSecToCompleteTimer;
		}
	}
	
	void FillTimerLocal()
	{
		secondsPlayed = maxSecToCompleteTimer;
		timerValue = secondsPlayed / maxSecToCompleteTimer;
		// Saves at once so that a full timer survives an abrupt exit.
		PreferenceManager.setGenericTimerValue(id, timerValue);
	}
	
	public void FillTimer()
	{
		FillTimerLocal();
	}

	
	void OnApplicationQuit()
	{
		PreferenceManager.setGenericTimerValue(id, timerValue);
	}
}

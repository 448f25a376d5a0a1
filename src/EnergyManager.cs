/*
 * Tracks a refilling energy meter as a 0 to 1 fraction, derived each frame from secondsPlayed
 * divided by maxSecToRefillEnergy, so energy refills linearly until full. Update advances
 * secondsPlayed, recomputes the fraction and raises onEnergyUpdate. Pause and quit save the
 * fraction and the close time through PreferenceManager. Resume reloads the fraction and adds the
 * wall-clock time spent away. The static methods forward to the single instance set in Start, so
 * they need that instance to exist first.
 */
using UnityEngine;
using System;

public class EnergyManager : MonoBehaviour {

	static EnergyManager	instance ;

	public float maxSecToRefillEnergy =	600;//seconds to completely refill
	public float maxEnergy = 100;
	public float energyPerLevel = 10;

	/// <summary>
	/// The fraction of full energy. EnergyValue scales it by maxEnergy, so 0.35 with maxEnergy 100
	/// reads as 35.
	/// </summary>
	private static float energyValue = 0f; 
	
	static float fuelValuePreviousSession = 0f;
	float secondsPlayed = 0;
	private bool isReady=false;
	private bool waitingForSync = true;

	private static event Action<float> energyUpdated;
	public static event Action<float> onEnergyUpdate {
		add {energyUpdated += value;}
		remove {energyUpdated -= value;}
	}

	public static float EnergyValue{ //Actual Energy
		get{
			if(instance != null)
				return energyValue * instance.maxEnergy;
			else 
				return 0;
		}

	}

	public static float EnergyValueMax{
		get{
			return instance.maxEnergy;
		}
		
	}
	
	public static float EnergyPercentage{
		get{
			return energyValue;
		}
		
	}
	
	public static float RemainingSeconds	//to refill completely in seconds
	{
		get{
			return (1f - energyValue) * instance.maxSecToRefillEnergy;
		}
	}

	public static float TimeTillNextEnergy
	{
		get{
			// Takes the fractional part of energyValue times ten: 0.35 gives 3.5, then 0.5. With
			// 600 seconds and a maximum of 100, the result is 6 × (1 − 0.5), which is 3 seconds.
			float eValPercent = energyValue *10;
			eValPercent = eValPercent - (int)eValPercent;

			return instance.maxSecToRefillEnergy / EnergyValueMax * (1f - eValPercent );
		}
	}

	void Awake()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			print("Hook for android");
			// Restores the saved energy on Android before the first frame, since Awake runs before
			// Start and Update.
			OnApplicationPause(false);
		}
	}

	void Start () 
	{
		// A second copy destroys itself, so only the first instance keeps the static state.
		if(instance != null)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;

		DontDestroyOnLoad(gameObject);
	}
	
	void Update () 
	{
		secondsPlayed += Time.deltaTime;
		// waitingForSync is cleared only once the meter is full and SetEnergyLocal has set
		// isReady. Any frame below full sets it back to true.
		if(secondsPlayed >= maxSecToRefillEnergy)
		{
			secondsPlayed = maxSecToRefillEnergy;
			if(waitingForSync && isReady){
				waitingForSync = false;
			}
		}else{
			waitingForSync = true;
		}
		energyValue = secondsPlayed / maxSecToRefillEnergy;
		if(energyUpdated != null){
			energyUpdated(energyValue);
		}
	}

	void OnApplicationPause(bool pauseStatus) 
	{
		Debug.Log("!! OnApplicationPause ========="+pauseStatus);
		if(pauseStatus)
		{
			print("OnApplicationPause");
			PreferenceManager.setGameCloseTime();
			PreferenceManager.setEnergyValue(energyValue);
		}
		else
		{
			print("OnApplicationResume");
			fuelValuePreviousSession = PreferenceManager.getEnergyValue();
			// Example: a saved fraction of 0.5 over 600 seconds gives 300 seconds. If the game
			// closed 200 seconds ago, that becomes 500, or about 0.83.
			secondsPlayed = maxSecToRefillEnergy * fuelValuePreviousSession;
			DateTime gameCloseTime = PreferenceManager.getGameCloseTime();
			if(gameCloseTime != DateTime.MinValue)
			{
				secondsPlayed += (float)(DateTime.Now - gameCloseTime).TotalSeconds;
			}

			if(secondsPlayed > maxSecToRefillEnergy)
			{
				secondsPlayed = maxSecToRefillEnergy;
			}
			energyValue = secondsPlayed / maxSecToRefillEnergy;
		}
	}

	void incEnergyLocal(){
		float curE = energyValue * maxEnergy;

		// Adds one unit only if the result stays within maxEnergy, so 99.5 of 100 is left
		// unchanged.
		if(curE + 1 <= maxEnergy){
			curE+= 1;
			curE/= maxEnergy;
			energyValue = curE;
			secondsPlayed = maxSecToRefillEnergy * energyValue;
			PreferenceManager.setEnergyValue(energyValue);
		}
	}

	void FillEnergyLocal(){
		secondsPlayed = maxSecToRefillEnergy;
		energyValue = secondsPlayed / maxSecToRefillEnergy;
		PreferenceManager.setEnergyValue(energyValue);
	}

	void SetEnergyLocal(float curE, float maxE, float timeToFillOne){
		secondsPlayed = curE * timeToFillOne;
		maxEnergy = maxE;
		// timeToFillOne is seconds per unit. Example: curE 40, maxE 100 and timeToFillOne 6 give
		// 240 of 600 seconds, a fraction of 0.4.
		maxSecToRefillEnergy = maxE * timeToFillOne;
		energyValue = secondsPlayed / maxSecToRefillEnergy;
		isReady = true;
		if(energyValue >= 0.99f){
			waitingForSync = false;
		}
		PreferenceManager.setEnergyValue(energyValue);

	}

	void SetEnergyLocal(float curE)
	{
		// Keeps the current seconds-per-unit rate and sets only the level.
		secondsPlayed = curE * (maxSecToRefillEnergy / maxEnergy);
		energyValue = secondsPlayed / maxSecToRefillEnergy;
		isReady = true;
		if(energyValue >= 0.99f){
			waitingForSync = false;
		}
		PreferenceManager.setEnergyValue(energyValue);
	}

	public static void incEnergy()
	{
		instance.incEnergyLocal();
	}

	public static void FillEnergy()
	{
		instance.FillEnergyLocal();
	}

	public static void SetEnergyValues(float curE, float maxE, float timeToFillOne)
	{
		instance.SetEnergyLocal(curE, maxE, timeToFillOne);
	}

	public static void SetEnergyValues(float curE)
	{
		instance.SetEnergyLocal(curE);
		// Only this overload notifies listeners at once; the others wait for the next Update.
		if(energyUpdated != null){
			energyUpdated(energyValue);
		}
	}

	void UseEnergyLocal()
	{
		 
		// Subtracts energyPerLevel units, so 10 of 100 removes 0.1. secondsPlayed is then resynced
		// so that Update does not restore the old level.
		energyValue -= (energyPerLevel / maxEnergy);

		if(energyValue < 0f)
			energyValue = 0f;	

		secondsPlayed = maxSecToRefillEnergy * energyValue;
		PreferenceManager.setEnergyValue(energyValue);
	}

	public static void UseEnergy()
	{
		instance.UseEnergyLocal();
	}

	public static bool HasEnoughEnergyToPlay()
	{
		// The comparison is strict, so holding exactly energyPerLevel units returns false.
		if(EnergyValue > instance.energyPerLevel)
			return true;

		return false;
	}


	void OnApplicationQuit()
	{
		PreferenceManager.setGameCloseTime();
		PreferenceManager.setEnergyValue(energyValue);
	}

	public static bool isInitalized(){
		if(instance == null){
			return false;
		}
		return true;
	}
}

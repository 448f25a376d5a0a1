/*
 * Static helpers shared across the game: random ranges, in-place shuffles, a pause switch, sound
 * and music playback, a cached player lookup, a counting text animation, ordered character
 * combinations and level-data loading. pauseGame and resumeGame keep isPausedVar, GAME_TIMESCALE
 * and Time.timeScale in step. _sync and PauseRoutine let a coroutine wait while GAME_TIMESCALE is
 * not 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Methods {	
	
	static public float GAME_TIMESCALE = 1.0f;
	static public bool isPausedVar = false;
	public static bool isSoundEnabled = true;
	public static bool isMusicEnabled = true;
	private static GameObject playerObj;

	public static int getRandomNumber (int pRange) {
		return UnityEngine.Random.Range(0,pRange);
	}
	
	/// <summary>
	/// Random.Range with ints excludes its upper bound, so (5, 10) yields 5 to 9. Equal bounds give
	/// a range of 0, and the result is pMin.
	/// </summary>
	public static int getRandomNumber (int pMin, int pMax) {
		int range = (pMax - pMin);
		int rand = UnityEngine.Random.Range(0,range);
		return pMin + rand;
	}
	
	/// <summary>
	/// With min 0, max 10 and current 4, the ratio is -4 / -10 = 0.4, so this returns 0.6. A min
	/// equal to max leaves a zero divisor.
	/// </summary>
	public static float getPercentage (float min, float max, float current) {
		return 1.0f - (min - current)/(min - max);
	}
	
	/// <summary>
	/// The ratio is the step-th root of max/min. With min 2, max 16 and step 3 it is 2, so current
	/// 0, 1, 2 and 3 return 2, 4, 8 and 16. Current equal to step reaches max.
	/// </summary>
	public static float getIncrementValue (float min, float max, float current, float step) {
		float precentageIncrement = Mathf.Pow((max/min),(1/step));
		/***
		*  MATH PROOF:
		* 	4 = 2 * 2 ^ 1;
		* 
		*   y = m * M ^ x
		* 
		*   Where y = Accelleration
		* 
		*   m = Min Value (2)
		*   M = Max Value (16)
		*   x = Level Number ([0 .. 3])
		* 
		**/
		return (min * Mathf.Pow(precentageIncrement, current));
	}
	
	/// <summary>
	/// Fisher–Yates shuffle in place. Each call seeds a new System.Random from the clock. Lists of
	/// zero or one item are left unchanged.
	/// </summary>
	public static void Shuffle(List<GameObject> list)
	{
		System.Random rng = new System.Random();
		int n = list.Count;
		while (n > 1) {
			n--;
			int k = rng.Next(n + 1);
			GameObject value = list[k];
			list[k] = list[n];
			list[n] = value;
		}
	}
	
	public static void Shuffle(int[] list)
	{
		System.Random rng = new System.Random();
		int n = list.Length;
		while (n > 1) {
			n--;
			int k = rng.Next(n + 1);
			int value = list[k];
			list[k] = list[n];
			list[n] = value;
		}
	}
	
	public static void Shuffle(GameObject[] list)
	{
		System.Random rng = new System.Random();
		int n = list.Length;
		while (n > 1) {
			n--;
			int k = rng.Next(n + 1);
			GameObject value = list[k];
			list[k] = list[n];
			list[n] = value;
		}
	}
	
	/// <summary>
	/// Returns null when not paused or when the object is inactive, and a coroutine yielding on
	/// null resumes next frame. Otherwise it starts PauseRoutine on that behaviour, so the caller
	/// can yield until the timescale returns to 1.
	/// </summary>
	public static Coroutine _sync(MonoBehaviour onBehaviour)
	{
		if (Methods.GAME_TIMESCALE == 1.0f) {
			return null;
		}
		
		if (!onBehaviour.gameObject.activeSelf) {
			return null;
		}
		return onBehaviour.StartCoroutine(PauseRoutine());
	}
	
	public static IEnumerator PauseRoutine()
	{
		while (Methods.GAME_TIMESCALE != 1.0f) {
			// Wait until the next frame fixed update
			// for the next call.
			yield return new WaitForFixedUpdate();
		}
		// Wait until end of the frame
		// for the next call.
		yield return new WaitForEndOfFrame();
	}
	
	public static bool isPaused() {
		return isPausedVar;
	}
	
	/// <summary>
	/// Only the unpaused-to-paused transition changes state, so repeated calls are harmless. The
	/// call returns true.
	/// </summary>
	public static bool pauseGame()
	{
		if (!isPausedVar) {
			isPausedVar = true;
			GAME_TIMESCALE = 0.0f;
			Time.timeScale = GAME_TIMESCALE;
		}
		return isPausedVar;
	}
	
	/// <summary>
	/// After this call the returned value is false.
	/// </summary>
	public static bool resumeGame()
	{
		if (isPausedVar) {
			isPausedVar = false;
			GAME_TIMESCALE = 1.0f;
			Time.timeScale = GAME_TIMESCALE;
		}
		return isPausedVar;
	}
	
	
	/// <summary>
	/// Atan2 gives radians in [-π, π] from the +x axis. For example, (0,0) to (0,1) gives π/2.
	/// </summary>
	public static float getAngle(Vector2 destVect, Vector2 startVect)
	{
		float xDiff = destVect.x - startVect.x;
		float yDiff = destVect.y - startVect.y;
		float ang = Mathf.Atan2(yDiff, xDiff) ;
		return ang;
	}
	
	public static float Sign(float number)
	{
		return number < 0 ? -1 : (number > 0 ? 1 : 0);
	}
	
	public static void UpdateText(Text txt, string txtStr){
		txt.text = txtStr;
	}

	public static void UpdateText(TextMesh txt, string txtStr){
		txt.text = txtStr;
	}
	
	/// <summary>
	/// Needs both the saved sound preference and isSoundEnabled. A clip that is already playing is
	/// not restarted.
	/// </summary>
	public static void playSound (AudioSource sound) {
		if (PreferenceManager.getSoundStatus() == false) {
			return;
		}
		if (sound == null) {
			return;
		}
		if (isSoundEnabled && !sound.isPlaying) {
			sound.Play();
		}
	}
	
	public static void stopSound (AudioSource sound) {
		if (sound == null) {
			return;
		}
		sound.Stop();
	}
	
	public static void playMusic (AudioSource sound) {
		if (sound == null) {
			return;
		}
		if (isMusicEnabled) {
			sound.Play();
		}
	}
	
	public static void stopMusic (AudioSource sound) {
		if (sound == null) {
			return;
		}
		sound.Stop();
	}
	
	/// <summary>
	/// Unity's null check also treats a destroyed object as null, so a stale cached player is
	/// looked up again by tag.
	/// </summary>
	public static GameObject getPlayer () {
		if (playerObj == null) {
			playerObj = GameObject.FindGameObjectWithTag ("Player").gameObject;
		}
		return playerObj;
	}

	//Animated Text
	public static void AnimateText(MonoBehaviour mono,TextMesh txt, int from, int to, float time)
	{
		mono.StartCoroutine(animateTextCoroutine(txt,  from,  to,  time));
	}

	/// <summary>
	/// Speed is units per second. Text is written after each yield, and the last line writes the
	/// exact target because from may overshoot. When from equals to, neither loop runs.
	/// </summary>
	static IEnumerator animateTextCoroutine(TextMesh txt, float from, float to, float time)
	{
		float speed = (to - from) / time;
		
		if (speed > 0) {
			while (from < to){
				from += speed * Time.deltaTime;
				yield return null;
				txt.text = ((int)from).ToString();
			}
		} else {
			while(from > to){
				from += speed * Time.deltaTime;
				yield return null;
				txt.text = ((int)from).ToString();
			}
		}
		txt.text = ((int)to).ToString();
	}

	/// <summary>
	/// Builds every non-empty in-order character combination, 2^n - 1 of them. For "abc": a, ab, b,
	/// ac, abc, bc, then c, sorted by length.
	/// </summary>
	public static List<string> generateSubset(string val)
	{
		string cdata = val;
		List<string> allCombs = new List<string>();
		for (int i =1 ; i < cdata.Length;i++)
		{
			allCombs.Add(cdata[i-1].ToString());
			
			List<string> newCombs = new List<string>();
			
			for(int k =0 ; k < allCombs.Count;k++)
			{
				newCombs.Add(allCombs[k]+cdata[i]);
				}
			
			allCombs.AddRange(newCombs);
		}
		allCombs.Add(cdata[cdata.Length-1].ToString());
		
		allCombs = SelectionSort(allCombs);
		return allCombs;
	}
	
	/// <summary>
	/// Sorts in place by length, shortest first. Strings of equal length may not keep their input
	/// order.
	/// </summary>
	public static List<string> SelectionSort(List<string> array)
	{
		int min;
		string temp;
		
		for (int i = 0; i < array.Count - 1; i++) // Outer loop
		{
			min = i;
			for (int j = i + 1; j < array.Count; j++) // Inner loop
				if (array[j].Length < array[min].Length)
				{
					min = j;
				}
			temp = array[i];
			array[i] = array[min];
			array[min] = temp;
		}
		return array;
	}


	public static int calculateSum (int[] arr)
	{
		int result = 0;
		
		for (int i = 0; i < arr.Length; i++) {
			result += arr [i];
		}
		return result;
	}
	
	/// <summary>
	/// Epi 1 and lvl 3 load "GWLevelFiles/EP1LVL3". The as cast yields null for a missing or
	/// non-LevelData asset.
	/// </summary>
	public static LevelData loadAndGetLevelData (int epi, int lvl)
	{
		return Resources.Load ("GWLevelFiles/EP" + epi + "LVL" + lvl) as LevelData;
	}
	
}

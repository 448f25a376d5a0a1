/*
 * Builds the episode selection list at start. After a short delay it registers its tween with the
 * main menu and creates one panel per episode known to the level manager. It wires each panel's
 * button to OnEpisode with that episode's 1-based number, then unlocks episodes by comparing them
 * with the saved latest level.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using HedgehogTeam.EasyTouch;
using Me;
using System.Collections.Generic;

public class GameModes : MonoBehaviour {

	public int numOfEpisodes=1;
	public Object EpisodePanelPrefab;
	public GameObject ContentPanel;
	private Sniper3DLevelManager _LevelScreenManager;


	public int panelSizeForContent=320;
	public int Modes;

	MainMenuManager menuScript;

	IEnumerator Start()
	{
		// menuScript and _LevelScreenManager are assigned only after this 0.2 s wait, and
		// OnEpisode depends on both.
		yield return new WaitForSeconds(.2f);
		menuScript = SingeltonBase<MainMenuManager>.Instance;
		menuScript.LevelModes = gameObject.GetComponent<AnimateTweenUsingPositionArray>();
		Initializer();
	}

	public void Initializer()
	{
		_LevelScreenManager = FindObjectOfType<Sniper3DLevelManager>();
		numOfEpisodes = _LevelScreenManager._EpisodeInfo._EpisodeData.Length;


		for(int i=1;i<=numOfEpisodes;i++)
		{
			// Widens the scroll content by 320 per panel and keeps its height, e.g. three episodes
			// add 960.
			ContentPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(ContentPanel.GetComponent<RectTransform>().rect.width+320f,ContentPanel.GetComponent<RectTransform>().rect.height);

			GameObject episodePanel = (GameObject)Instantiate(EpisodePanelPrefab,Vector3.one,Quaternion.identity);
			episodePanel.transform.SetParent(ContentPanel.transform,false);
			episodePanel.GetComponent<RectTransform>().localScale=Vector3.one;

			//Binding methods to panels dynamically
			int tempIndex = i;
			// tempIndex copies i so each listener keeps its own number; a lambda over i itself
			// would see the loop's final value.
			episodePanel.GetComponentInChildren<Button>().onClick.AddListener(() => this.OnEpisode(tempIndex));

			episodePanel.GetComponent<EpisodePanelData>().initialize(i);
		}

		int latestLevelUnlocked = PreferenceManager.getLatestLevel();

		EpisodePanelData[] episodeData =  GetComponentsInChildren<EpisodePanelData>();

		//unlocking all episodes whose unlock level is below the latest level
		for(int i=0;i<episodeData.Length;i++)
		{
			// Panel i pairs with _EpisodeData[i] by order, so the panels must be the only
			// EpisodePanelData under this object. The unlock test is strict: with latest level 5,
			// an episode needing 4 opens and one needing 5 stays locked.
			if(_LevelScreenManager._EpisodeInfo._EpisodeData[i].LevelToUnlockEpisode<latestLevelUnlocked)
			{
				episodeData[i].UnlockEpisode();
			}
		}
	}

	void Update() {
	
	}

	public void OnTraining()
	{
	}

	public void OnCampaign()
	{
	}

	public void OnSurvival()
	{
	}

	public void OnEpisode1()
	{
	}

	public void OnEpisode()
	{
	}

	public void OnEpisode(int EpNum)
	{
		// The levels panel is generated for the level after the latest unlocked one that
		// setChaptersButton returns.
		var latestUnlockedLevel = _LevelScreenManager.setChaptersButton();
		_LevelScreenManager.GenerateLevelsPanelForEpisode(latestUnlockedLevel+1);
		menuScript.OnEpisode(EpNum);
	}
}

using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;

public class LevelWinFail : MonoBehaviour {
	private const string TrainingLevel = "TrainingLevel";
	public  Text LoadingLB;
	public  GameObject LeaderBoardBody;

	public  LeaderBoardData LBData;
	public  AnimateTweenUsingPositionArray MainScreen;
	public  AnimateTweenUsingPositionArray BottomArea;
	public  GameObject bgscreenWin;
	public  GameObject bgscreenFail;

	public  Text CashReward;
	public  Text HeadShots;
	public  Text TotalReward;
	public  Text Message;
	public  Text totalKP;
	
	public  GameObject WinTitle;
	public  GameObject LoseTitle;

	public  GameObject MenuButton;
	public  GameObject RetryButton;
	public  GameObject NextButton;
	public GameObject EmptyObject;
	public GameObject BottomBarFailed;

	public GameObject LevelData;
	public GameObject LeaderBoard;
	public  GameObject HudItems;
	public GameObject GameItems;
	
	public  PlayerController ControlScript;
	private int reward;
	private int xp;
	
	public Text connectingScreenTxt;

	public Text Coins;
	public Text ValuableCoins;
	public Text TotalCoins;

	[Tooltip("the screens and Objects u want to turn on in the hud in Win Situation")]
	public  Transform[] WinContextComponents;
	[Tooltip("the screens and Objects u want to turn on in the hud in Fail Situation")]
	public Transform[] FailContextComponents;
	public  AnimateTweenUsingPositionArray retryOnlyDialouge;
	public AnimateTweenUsingPositionArray MissionCash;
	public AnimateTweenUsingPositionArray HeadShotCash;

	private bool IsMissionAFailure = false;
	
	IEnumerator WaitingLeaderboard()
	{
		LoadingLB.text = string.Empty;
		if (!LeaderBoardManager.Instance.isLeaderBoardReady)
		{
			LeaderBoardBody.SetActive(false);
		}

		var count = 0;
		yield return new WaitForSeconds(1f);
		while (!LeaderBoardManager.Instance.isLeaderBoardReady)
		{
			if (count == 0)
			{
				LoadingLB.text = "";
			}
			else if (count == 1)
			{
				LoadingLB.text = "";
			}
			else
			{
				LoadingLB.text = "";
			}

			count++;
			count %= 3;
			yield return new WaitForSeconds(1f);
		}
		LoadingLB.text = string.Empty;
		LeaderBoardBody.SetActive(true);
		LeaderBoardManager.Instance.assignData();
		yield return new WaitForSeconds(0.1f);
	}
	float waitTime = 4f;

	void ShowAdd()
	{
	}
	public void setUserData(int rank,string name, int score) {

		if (rank <= LBData.dataRows.Length) {
			LBData.dataRows[rank - 1].SetRankData(rank,name,score, false);
		}
	}
	public void setPlayerDataInRow(int rank, string name, int score) {
		if (rank <= 0) {
			return;
		}
		if (rank >= LBData.dataRows.Length) {
			LBData.dataRows [LBData.dataRows.Length - 1].SetRankData (rank, name, score, true);
		} else {
			LBData.dataRows [rank - 1].SetRankData (rank, name, score, true);
		}
	}
	void Start () {
		Debug.Log("!! LevelWinFail Start ======");
		for (int x = 0; x < LBData.dataRows.Length; x++){
			LBData.dataRows[x].SetRankData(-1,string.Empty,-1,false);
		}
		StartCoroutine(WaitingLeaderboard());
		MenuButton.GetComponentInChildren<Text>(true).text = "菜单";
		RetryButton.GetComponentInChildren<Text>().text = "重试";
		NextButton.GetComponentInChildren<Text>(true).text = "下一关";
	}
	void Update () {

	}
	
	void OnEnable() {
		Debug.Log("!! LevelWinFail OnEnable ======");
		Constants.Current_Scene = Constants.Android_Scene.LEVELFAILCOMPLETE;
		if (Constants.shouldShowPromoWeapon && !Constants.hasPlayedWithPromo) {
			Constants.hasPlayedWithPromo = true;
		}
		// show ad
		SingeltonBase<NORRELIATapdaqHandler>.Instance.ShowLevelEndAd ();
		SingeltonBase<NORRELIATapdaqHandler>.Instance.ShowCrossPromotionOnNoInventory(Constants.Selected_Level);
		Methods.resumeGame ();
		PreferenceManager.setHuntsNumber(PreferenceManager.getHuntsNumber() + 1);
		HudItems.SetActive(false);
		GameItems.SetActive(false);
		Constants.BeginPressed = false;
		#if UNITY_EDITOR
		Debug.LogError ("====OnEnable");
		#endif

		SetValues();
		if (Constants.isGameOver) {
			if (Constants.isDeadByBite) {
				Constants.isDeadByBite = false;
				waitTime = 4f;
			} else
				waitTime = 2f;
			ShowLevelWinFail();
		} else {
			ShowLevelWinFail();
		}
	}

	void ShowLevelWinFail()
	{
		MainScreen.InAnimation();
	}

	void ShowAd() {
		AdManager.ShowTapdaqAd();
	}
	
	public void  OnMainMenu() {
		Debug.Log("!! OnMainMenu ----------");
		Constants.reset();
		Constants.Total_Dragons = 0;
		Constants.KIll_count_dragons = 0;
		Constants.WingShots = 0;
		Constants.HeadShots = 0;

		if (!PreferenceManager.getGameTutorialShowin()) {
			Constants.isComingFromTutorial = true;
		}

		Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Menu", ":Play"); //This is for the FLOW EVENT
		SwitchScreenScript.Target = "Menu";
		Application.LoadLevel("LoadingScene");
		Constants.isFromGame = true;
		MainMenuManager.Instance.playClickSound();
		MainMenuManager.Instance.LoadMenuItems();
	}
	
	public void OnRetry()
	{
		Debug.Log("!! LevelWinFail OnRetry ========");
		Constants.reset();
		Constants.Total_Dragons = 0;
		Constants.KIll_count_dragons = 0;
		Constants.WingShots = 0;
		Constants.HeadShots = 0;
		if (!Constants.EventFlowString.Contains("Retry")) {
			Constants.AppendIfContainsAndLog(ref Constants.EventFlowString, ":Retry", "FreeDialogue");
		} //This is for the DIALOGUE EVENT
		Time.timeScale = 1f;
		GameObject.FindGameObjectWithTag ("BackGroundMusic").GetComponent<AudioSource> ().volume = 0.69f;
		Methods.resumeGame ();
		StartCoroutine(onRetryPressedRoutine());
	}
	
	IEnumerator onRetryPressedRoutine() {
		Constants.isLevelComplete = false;
		ShowAd();
		yield return new WaitForFixedUpdate();
		if (Constants.retryWithPromoTank) {
			Constants.retryWithPromoTank = false;
			Constants.hasPlayedWithPromo = true;
			SwitchScreenScript.Target = "Menu";
			Application.LoadLevel("LoadingScene");//TANK WEAPON
			yield break;
		}
		if (EnergyManager.HasEnoughEnergyToPlay()) {
			Constants.Bullet_Fired = 0;
			EnergyManager.UseEnergy ();
			if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT) {
				Application.LoadLevel("hintMode");
			} else {
				SwitchScreenScript.Target = FindObjectOfType<SceneSpawnManager>().getSceneName(Constants.Selected_Level);
				Application.LoadLevel("LoadingScene");
			}
		} else {
			SwitchScreenScript.Target = "Menu";
			Application.LoadLevel("LoadingScene");
			Constants.isFromGame = true;
			MainMenuManager.Instance.LoadMenuItems();
		}
		MainMenuManager.Instance.playClickSound();
	}
	
	void OnMoreGames() 
	{

	}
	
	public void OnNext()
	{
		Debug.Log("!! LevelWinFail OnNext =====");
		ShowAd();
		Constants.reset();
		Constants.Total_Dragons = 0;
		Constants.KIll_count_dragons = 0;
		Constants.WingShots = 0;
		Constants.HeadShots = 0;

		if (!PreferenceManager.getGameTutorialShowin()) {
			Constants.isComingFromTutorial = true;
		}
		//This is for the TUTORIALEVENT
		Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":Next", "TutorialComplete"); 
		Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Next", ":Play");
		if (EnergyManager.HasEnoughEnergyToPlay() && Constants.Selected_Level < 14) {
			EnergyManager.UseEnergy();
			Constants.Selected_Level++;
			SwitchScreenScript.Target = FindObjectOfType<SceneSpawnManager>().getSceneName(Constants.Selected_Level);
		}
		else {
			Constants.isFromGame = true;
			SwitchScreenScript.Target = "Menu";
		}
		MainMenuManager.Instance.playClickSound();
		Application.LoadLevel("LoadingScene");
		Constants.isFromGame = true;
		MainMenuManager.Instance.LoadMenuItems();
		
		if (UnityEngine.Random.Range(0, 10) < 3) { //CROSS PROMOTION
			#if UNITY_ANDROID
			AndroidJavaClass jc = new AndroidJavaClass ("org.roid.sharp.ILBridge");
			jc.CallStatic ("mediaLoadInter");
			#endif
		}
	}
	
	public void showLB() {
		LeaderBoardManager.Instance.OnShowLeaderBoard();
	}
	
	void SetValues() {
		Debug.Log ("!! LevelWinFail SetValues =======");
		int cashToGive = Constants.getLevelCash();
		int goldToGive = Mathf.FloorToInt(cashToGive / 200f);
		int iTC = Application.loadedLevelName.Contains (TrainingLevel) ? 1 : 0;

		int killPointsToGive = Constants.getLevelKP();
		
		if (killPointsToGive == 0) {
			IsMissionAFailure = true;
		}

		//Give XP for Tutorial Level
		if (((Constants.Selected_Level - 1) == 0) && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayMovementTutorial()) {
			Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayMovementTutorial(true);//player has finished the first Tutorial
			Sniper3DTutorialPreferenceManager.SetHasBeenThroughMenuTutorial(true);//player can unlock next level
			killPointsToGive = 0;//No XP Reward
			Constants.EventTutorialString = Constants.EventTutorialString + ":TutorialComplete";
			Constants.LogGAEvent(Constants.EventTutorialString);
			Constants.EventTutorialFinish = "TutorialComplete";
			Constants.LogGAEvent(Constants.EventTutorialFinish);
		}

		if (((Constants.Selected_Level - 1) == 2) && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2()) {
			Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial2(true);
		}
		if (((Constants.Selected_Level - 1) == 3) && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3()) {
			Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial3(true);
		}
		//For Setting the flags at Level 4 Win / Fail Scene
		if (((Constants.Selected_Level - 1) == 4) && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial()) {
			Sniper3DTutorialPreferenceManager.SetHasBeenThroughSquadChangeTutorial(true);
		}
		if (((Constants.Selected_Level - 1) == 1) && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial()) {
			Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
		}

		if (PreferenceManager.GetHasFinishedLevel(Constants.Selected_Level)) {
			killPointsToGive = 0;
		} else {
			PreferenceManager.setLatestLevel(Constants.Selected_Level);
		}

		if (Constants.isGameOver) {
			foreach (Transform _comp in WinContextComponents) {
				_comp.gameObject.SetActive (false);
			}
			foreach (Transform _comp in FailContextComponents) {
				_comp.gameObject.SetActive (true);
			}
			Constants.shoulShowSuggestionScreen = true;
			LoseTitle.SetActive(true);
			WinTitle.SetActive(false);
			MenuButton.transform.SetParent (BottomBarFailed.transform, false);
			RetryButton.transform.SetParent (BottomBarFailed.transform, false);
			LeaderBoard.SetActive(false);
			LevelData.SetActive(false);
			RetryButton.SetActive(true);
			NextButton.SetActive(false);
			
			if(Constants.Selected_Level <= Constants.endTutorialLevel && PreferenceManager.getEndTutorial() < Constants.endTutorialLevel){
				MenuButton.SetActive(false);
				EmptyObject.SetActive (true);
			}else{
				MenuButton.SetActive(true);
				EmptyObject.SetActive (false);
			}

			reward = cashToGive;
			Constants.Level_XP = (int)(reward * .005f);
		} else {
			//@@@@@@@@@@@@@@@@@@@@@ WIN SCENE @@@@@@@@@@@@@@@@@@@@@@//

			LoseTitle.SetActive(false);
			WinTitle.SetActive(true);
			MenuButton.SetActive(true);

			int goldPlus = 0;

			StickManSpawnManager _stickManSpawn = FindObjectOfType<StickManSpawnManager>();
			if (_stickManSpawn != null) {
				goldPlus = _stickManSpawn.LevelPoint;
				ValuableCoins.text = goldPlus.ToString();
			} else {
				ValuableCoins.text = string.Empty;
			}

			goldPlus += Constants.cashcollected;
			Coins.text = Constants.cashcollected.ToString();
			TotalCoins.text = goldPlus.ToString();
			
			PreferenceManager.setPlayerCoins (PreferenceManager.getPlayerCoins()+ goldPlus);
			int playerScore = PreferenceManager.getPlayerCoins();
			LeaderBoardManager.Instance.OnAddScoreToLeaderBorad(playerScore);
			
			if(Constants.Selected_Level <= Constants.endTutorialLevel && PreferenceManager.getEndTutorial() < Constants.endTutorialLevel){
				MenuButton.SetActive(false);
				EmptyObject.SetActive (true);
			}else{
				MenuButton.SetActive(true);
				EmptyObject.SetActive (false);
			}

			foreach (Transform _comp in WinContextComponents) {
				_comp.gameObject.SetActive (true);
			}
			foreach (Transform _comp in FailContextComponents) {
				_comp.gameObject.SetActive (false);
			}
			Constants.shoulShowSuggestionScreen = false;
	
			if (PreferenceManager.getLevelNumber() != 31 && Constants.Selected_Level == PreferenceManager.getLevelNumber() && Constants.Selected_Level > 0) {
				PreferenceManager.setLevelNumber(Constants.Selected_Level + 1);
			} else if (Constants.Selected_Level < 0) {
				PreferenceManager.setRandomLevelNumber(PreferenceManager.getRandomLevelNumber() + 1);
			} else if (Constants.IsSpecialHunt && PreferenceManager.getSpecialLevelNumber() != 11 && Constants.Special_Selected_Level == PreferenceManager.getSpecialLevelNumber()) {
				PreferenceManager.setSpecialLevelNumber(PreferenceManager.getSpecialLevelNumber () + 1);
			}
		}

		if (Constants.isGameOver) {
			CashReward.text = "0";
			HeadShots.text = "0";
			TotalReward.text = "0";


			killPointsToGive = 0;
			CashReward.text = cashToGive.ToString();
		} else {
			CashReward.text = cashToGive.ToString();
			HeadShots.text = (Constants.HeadShots * 10).ToString();
			cashToGive += (Constants.HeadShots * 10);
			TotalReward.text = cashToGive.ToString();
		}
		StartCoroutine(AnimateStats());
		
		Constants.AppendIfContainsAndLog (ref Constants.EventTutorialFinish, ":LoadingStart", "TutorialComplete"); //This is for the TUTORIALEVENT
		Constants.AppendIfContainsAndLog (ref Constants.EventFlowString2, ":Result", ":Play"); //This is for the FLOW EVENT
		
		SetValuesToPreference (cashToGive, goldToGive, killPointsToGive, Constants.Level_XP, !Constants.isGameOver);
	}
	
	IEnumerator AnimateStats() {
		Debug.Log("!! LevelWinFail AnimateStats ===========");
		CashReward.gameObject.SetActive(false);
		HeadShots.gameObject.SetActive (false);
		TotalReward.gameObject.SetActive(false);
		yield return new WaitForSeconds(2f);
		CashReward.gameObject.SetActive(true);
		Constants.AnimateText(this, CashReward, 0, System.Convert.ToInt32(CashReward.text), .2f);
		yield return new WaitForSeconds(.25f);

		HeadShots.gameObject.SetActive (true);
		Constants.AnimateText (this, HeadShots, 0, Convert.ToInt32(HeadShots.text), .2f);
		yield return new WaitForSeconds (.25f);
		yield return new WaitForSeconds (.25f);

		int total = Convert.ToInt32(TotalReward.text);
		TotalReward.text = "0";
		TotalReward.gameObject.SetActive(true);
		Constants.AnimateText (this, TotalReward, 0, total, .2f);
	}

	void SetValuesToPreference(int cashToGive, int goldToGive, int killPointsToGive, int xpToGive, bool won) {
		PreferenceManager.incrementPlayerCash(cashToGive);
		PreferenceManager.incrementPlayerCoins(goldToGive);
		ServerPreference.AddKP(killPointsToGive);
		ServerPreference.AddXP(xpToGive);
		Constants.AppendIfContainsAndLog (ref Constants.EventTutorialFinish, ":LoadingEnd", "TutorialComplete"); //This is for the TUTORIALEVENT
	}

	public void LevelWinFailAnimation() {
		BottomArea.MoveToPostion (0, false, .2f);
		MainScreen.MoveToPostion (0, false, .6f);
		if (Constants.isGameOver) 
		{		
			bgscreenFail.SetActive(true);
			bgscreenWin.SetActive(false);
		} 
		else 
		{
			bgscreenWin.SetActive(true);
			bgscreenFail.SetActive(false);
		}
	}
}

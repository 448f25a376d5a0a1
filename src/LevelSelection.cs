/*
 * Shows the level picker with only the player's current level button usable. OnEnable slides the
 * panel to a position that depends on whether it was opened from the menu, then enables and pulses
 * a single button while blanking the rest. A choice either loads the selected level through the
 * loading scene (from the menu) or, in game, hands control to LevelCompleteFailScript.OnNext and
 * hides itself.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {
	public GameObject[] levels;
	public float tweenTime;
	private int currentLevel;
	public LevelCompleteFailScript LevelScript;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable() {
		if (Constants.LevelSwitchFromMenu) {
			LeanTween.moveLocalY (gameObject, 0, tweenTime).setEase (LeanTweenType.easeOutBack);
		} else {
			LeanTween.moveLocalY (gameObject, -270, tweenTime).setEase (LeanTweenType.easeOutBack);
		}

		// Levels above 10 are clamped to 10; the ten buttons map to levels 1 to 10.
		currentLevel = PreferenceManager.getLevelNumber ();

		if(currentLevel >10)
		{
			currentLevel = 10;
		}
				
		// The active index is currentLevel%10-1, so level 4 enables levels[3]. For level 10 the
		// index is -1, so this loop disables and blanks every button, and the block below then
		// re-enables levels[9].
		for (int i = 0; i < 10; ++i) {
			if(i < currentLevel%10-1){
				levels[i].GetComponent<Collider>().enabled = false;
				levels[i].gameObject.GetComponentInChildren<TextMesh>().text = string.Empty;
				LeanTween.cancel (levels[i]);
			}
				
			else if(i == currentLevel%10-1){
				levels[i].GetComponent<Collider>().enabled = true;
				levels[i].gameObject.GetComponentInChildren<TextMesh>().text = currentLevel.ToString();
				LeanTween.scale(levels[i].gameObject, new Vector3(1.2f, 1.2f, 1f), 0.3f).setLoopPingPong();
			} else if(i > currentLevel%10-1){
					levels[i].GetComponent<Collider>().enabled = false;
					levels[i].gameObject.GetComponentInChildren<TextMesh>().text = string.Empty;
					LeanTween.cancel (levels[i]);
			}
		}

		// Handles the wrap case, where the remainder is 0, by making the last button the active
		// one and showing the level number on it.
		if(currentLevel%10==0)
		{

			levels[9].GetComponent<Collider>().enabled = true;
			Debug.Log("CurrentLevel"+currentLevel);
			levels[9].gameObject.GetComponentInChildren<TextMesh>().text = currentLevel.ToString();
			LeanTween.scale(levels[9].gameObject, new Vector3(1.2f, 1.2f, 1f), 0.3f).setLoopPingPong();
		}
	}

	public void onBack() {
		gameObject.SetActive (false);

		if (Constants.LevelSwitchFromMenu) {
			LeanTween.moveLocalY (gameObject, 538.4f, tweenTime).setEase (LeanTweenType.easeOutBack);
		} else {
			LeanTween.moveLocalY (gameObject, 270.4f, tweenTime).setEase (LeanTweenType.easeOutBack);
		}
	}

	/// <summary>
	/// The menu path loads the level in the background; the in-game path restores the result
	/// screen's other elements and continues through OnNext.
	/// </summary>
	public void onLevelButton() {
		if (Constants.LevelSwitchFromMenu) {
			// From Menu so Do background loading
			Constants.Current_Scene = Constants.Android_Scene.LOADING;
			SwitchScreenScript.Target = FindObjectOfType<SceneSpawnManager>().getSceneName(Constants.Selected_Level);
			Application.LoadLevel ("LoadingScene");
		} else {
			LeanTween.moveLocalY (gameObject, 270.4f, tweenTime).setEase (LeanTweenType.easeOutBack);
			LevelScript.OnNext();
			LevelScript.OtherRoot.SetActive(true);
			gameObject.SetActive (false);
		}
	}
}

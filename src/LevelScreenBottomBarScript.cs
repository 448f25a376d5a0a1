using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class LevelScreenBottomBarScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

		if (MainMenuManager.Instance.LevelScreenBottomBar == null) {
			MainMenuManager.Instance.LevelScreenBottomBar = this.GetComponent<AnimateTweenUsingPositionArray> ();
		}
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void OnStoreButton () {
		MainMenuManager.Instance.OnStoreButtonPressed();
	}
}

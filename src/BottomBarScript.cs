using UnityEngine;

public class BottomBarScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (MainMenuManager.Instance.MainMenuBottomBar == null)
        {
            MainMenuManager.Instance.MainMenuBottomBar = this.GetComponent<AnimateTweenUsingPositionArray>();
        }
    }

	// Update is called once per frame
	void Update () {
	
	}
    
    public void onPlay()
    {
        MainMenuManager.Instance.OnPlayNew();
    }

}

using UnityEngine;

public class BackButtonScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
        if(MainMenuManager.Instance.BackButton == null)
        {
            MainMenuManager.Instance.BackButton = this.GetComponent<AnimateTweenUsingPositionArray>();
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnBack()
    {
        MainMenuManager.Instance.OnBackPressed();
        MainMenuManager.Instance.showTapdaqAd();
    }
}

using UnityEngine;

public class ComingSoonNewLevels : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void ShowComingSoonMsg()
    {
        gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0, false, 0f);
        Invoke("HideComingSoonMsg", 3);
    }

    void HideComingSoonMsg()
    {
        gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1, false, 0f);
    }
}

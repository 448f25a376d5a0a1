using UnityEngine;

public class GirlFriendHeartsOn : MonoBehaviour {

	public GameObject flower;
	public GameObject hearts;
	void Start () {
	
	}
	
	void Update () {
	
	}
	public void HeartsOn() // on hearts and flower from the girl friend when proposed
	{
		flower.SetActive(true);
		hearts.SetActive(true);
	}
}

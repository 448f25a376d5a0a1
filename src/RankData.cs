using UnityEngine;
using UnityEngine.UI;

public class RankData : MonoBehaviour {

	public Text rankText;
	public Text nameText;
	public Text scoreText;
	public GameObject playerHighlight;

	// A rank or score below 0 leaves its text empty: (-1, "", -1, false) clears the row.
	public void SetRankData(int rank, string name, int score, bool isPlayer)
	{
		rankText.text = rank < 0 ? string.Empty : rank.ToString();
		nameText.text = name;
		scoreText.text = score < 0 ? string.Empty : score.ToString();
		playerHighlight.SetActive(isPlayer);
	}
}

using UnityEngine;

public class EpisodePanelData : MonoBehaviour {

	public int EpiNum;
	public UnityEngine.UI.Text Title;
	public GameObject ActivePanel;
	public GameObject InActivePanel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void initialize(int i)
	{
		EpiNum = i;
		Title.text = "EPISODE " + i;
	}

	public void UnlockEpisode()
	{
		InActivePanel.SetActive (false);
		ActivePanel.SetActive (true);
	}
}

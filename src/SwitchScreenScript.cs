/*
 * Loading scene: starts the background load of the scene named by the static Target, restarts the
 * tagged background music when Target is Menu, and animates the loading label.
 */
using UnityEngine;
using System.Collections;

public class SwitchScreenScript : MonoBehaviour {
	public GameObject videoObject;
	public static string Target="GhostTownEscape";
	public UnityEngine.UI.Text loading;

	void Start () {
        Constants.Current_Scene = Constants.Android_Scene.LOADING;
		Application.LoadLevelAsync(Target);

		if (Target == "Menu") {
			GameObject backgroundMusic=GameObject.FindGameObjectWithTag("BackGroundMusic");
			AudioSource bgSound=backgroundMusic.GetComponent<AudioSource>();
			if(!bgSound.isPlaying){
				bgSound.Play();
			}
		}
		StartCoroutine (LoadingAnim ());
	}
	/// <summary>
	/// Adds one, two, then three dots, one second each, repeating while this object exists.
	/// </summary>
	IEnumerator LoadingAnim(){
		while (true) {
			loading.text="加载中.";
			yield return new WaitForSeconds(1);
			loading.text="加载中..";
			yield return new WaitForSeconds(1);
			loading.text="加载中...";
			yield return new WaitForSeconds(1);
		}
	}
}

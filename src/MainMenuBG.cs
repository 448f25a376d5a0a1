/*
 * At Start, registers this object's tween as the menu manager's BG, unless one is already set.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuBG : MonoBehaviour
{
	void Start ()
	{
		if (MainMenuManager.Instance.BG == null)
			MainMenuManager.Instance.BG = GetComponent<AnimateTweenUsingPositionArray>();
		
	}
	
	void Update ()
	{
		
	}
}

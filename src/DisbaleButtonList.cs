/*
 * Shows or hides two editor-assigned groups of objects, one general and one for climbing, setting
 * every entry in a group to the same state per call.
 */
using UnityEngine;

public class DisbaleButtonList : MonoBehaviour {

	public GameObject[] buttonsList;
    public GameObject[] ClimbDisableList;

	public void ButtonsStatus(bool state)
	{
		for(int i=0;i<buttonsList.Length;i++)
		{
			buttonsList [i].SetActive (state);
		}
	}

    public void ClimbButtonsStatus(bool state)
    {
        for (int i = 0; i < ClimbDisableList.Length; i++)
        {
            ClimbDisableList[i].SetActive(state);
        }
    }
}

/*
 * On start, passes Constants.Selected_Level to UpdateButton, which tests whether it exceeds 5.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonController : MonoBehaviour
{
    public GameObject freezeButton;
    
    void Start()
    {
        UpdateButton(Constants.Selected_Level);
    }
    
    public void UpdateButton(int level)
    {
        if (level > 5)
        {
        }
    }
}

/*
 * Prepares the pre-play tutorial. While enabled, it listens to MainMenu's play and level-1 events,
 * sets the static GoToGameplay flag and makes the scroll collider a trigger, and it undoes all
 * three on disable. Start hides every options button and logs a "Welcome" design event. Pressing
 * play logs "Welcome:Play", and pressing level 1 hides PlayEnforcer.
 */
using UnityEngine;
using System.Collections;

public class Tank3DBeforePlayTutorial : MonoBehaviour
{
    #region fields

    public Transform[] OptionsButtons;
    public Transform PlayEnforcer;
    public BoxCollider scroll;

    /// <summary>
    /// Static, so other code can read it without a reference; OnEnable sets it true and OnDisable
    /// sets it false.
    /// </summary>
    public static bool GoToGameplay = false;
    #endregion

    #region initialization
    void OnEnable()
    {
        MainMenu.OnPlayPressed += OnPlayPressed;
        MainMenu.OnLevel1Pressed += OnToGamePlayPressed;
        GoToGameplay = true;
        scroll.isTrigger = true;
    }



    void OnDisable()
    {
        // These removals match the OnEnable subscriptions, so the static MainMenu events stop
        // calling this object once it is disabled.
        MainMenu.OnPlayPressed -= OnPlayPressed;
        MainMenu.OnLevel1Pressed -= OnToGamePlayPressed;
        GoToGameplay = false;
        scroll.isTrigger = false;
    }

    void Start()
    {
        foreach (var i in OptionsButtons)
        {
            i.gameObject.SetActive(false);
        }
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Welcome");

    }

    #endregion
    #region update
    void Update()
    {

    }
    #endregion

    #region method

    private void OnPlayPressed()
    {
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Welcome:Play");
    }
    /// <summary>
    /// Types str into the first child TextMesh with empty text, passing it through
    /// Constants.ResolveTextSize and revealing it at 28 characters per second.
    /// </summary>
    private void ActivateObject(Transform objectToActivate, string str, int width)
    {
        objectToActivate.gameObject.SetActive(true);
        TextMesh[] textMeshes = objectToActivate.GetComponentsInChildren<TextMesh>();
        foreach (TextMesh textMesh in textMeshes)
        {
            if (textMesh.text.Equals(string.Empty))
            {
                SetText(textMesh, str, width);
                break;
            }
        }
    }

    private void SetText(TextMesh text, string str, int width)
    {
        StartCoroutine(AnimateText(text, Constants.ResolveTextSize(str, width), 28));
    }


    IEnumerator AnimateText(TextMesh text, string str, int speed)
    {
        for (int i = 0; i <= str.Length; i++)
        {
            text.text = str.Substring(0, i);
            yield return new WaitForSeconds(1 / (float)speed);
        }
    }
    private void OnToGamePlayPressed()
    {

        PlayEnforcer.gameObject.SetActive(false);
    }
    #endregion
}

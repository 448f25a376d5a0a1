/*
 * Shows a typed-out congratulation after the first level. While the component is enabled, the back
 * button is disabled and the scroll collider becomes a trigger, and OnDisable restores both. Start
 * waits 0.7 seconds, activates PlayEnforcer and reveals the message one character at a time in its
 * first empty child TextMesh.
 */
using UnityEngine;
using System.Collections;

public class Tank3DAfterFirstLevelPlayTutorial : MonoBehaviour
{

    #region fields
    public MainMenu menu;

    public Transform PlayEnforcer;
    public BoxCollider scroll;
    #endregion

    void OnEnable()
    {
        Constants.isBackButtonDisabled = true;
        scroll.isTrigger = true;
    }

    void OnDisable()
    {
        Constants.isBackButtonDisabled = false;
        scroll.isTrigger = false;
    }

    #region intialization
    IEnumerator Start()
    {
        Constants.isBackButtonDisabled = true;
        yield return new WaitForSeconds(.7f);
        ActivateObject(PlayEnforcer, "Well done Captain! You performed remarkebaly\nas expected!\nNow start the next mission, we expect nothing\nless from you.", 200);

    }

    #endregion
    #region method
    private void ActivateObject(Transform objectToActivate, string str, int width)
    {
        objectToActivate.gameObject.SetActive(true);
        TextMesh[] textMeshes = objectToActivate.GetComponentsInChildren<TextMesh>();
        foreach (TextMesh textMesh in textMeshes)
        {
            // Only the first TextMesh with empty text gets the message; if none is empty, the
            // object is shown but no text is set.
            if (textMesh.text.Equals(string.Empty))
            {
                SetText(textMesh, str, width);
                break;
            }
        }
    }

    private void SetText(TextMesh text, string str, int width)
    {
        // The message passes through Constants.ResolveTextSize with the given width before it is
        // animated at 28 characters per second.
        StartCoroutine(AnimateText(text, Constants.ResolveTextSize(str, width), 28));
    }

    IEnumerator AnimateText(TextMesh text, string str, int speed)
    {
        // i runs up to str.Length inclusive, so the last step shows the whole string; each step
        // waits 1/28, about 0.036 seconds.
        for (int i = 0; i <= str.Length; i++)
        {
            text.text = str.Substring(0, i);
            yield return new WaitForSeconds(1 / (float)speed);
        }
    }

    #endregion
}

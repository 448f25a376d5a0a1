/*
 * Plays a scripted camera intro from a list of steps. In each step the camera tweens its position
 * and rotation while a caption types out letter by letter, and the next step waits for both tweens
 * to finish. At the end the camera fades to black, hands control to SmoothFollow out of sight,
 * fades back in, and shows the game UI. The back button stays disabled for the whole sequence.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AnimationSources
{
    public Vector3 localPosition;
    public float time = 1;

    public LeanTweenType tweenType = LeanTweenType.linear;

    public string message;
    public float delayForText;

    public bool animatePosition = true;

    public bool animateRotation = true;
    public Vector3 rotataionDelta;
    public LeanTweenType tweenTypeRotation = LeanTweenType.linear;
}

public class CameraIntroAnimationController : MonoBehaviour {
    public Vector3 startingPosition, startingRotation;
    public AnimationSources[] animationData;
    public TextMesh textmesh;

    public GameObject[] UI;
	// Use this for initialization
	void Start () {
        foreach (GameObject go in UI)
            go.SetActive(false);

        // SmoothFollow is turned off so it does not fight the scripted tweens until the intro
        // hands control back.
        gameObject.GetComponent<SmoothFollow>().enabled = false;
        gameObject.transform.localPosition = startingPosition;
        gameObject.transform.localRotation = Quaternion.Euler(startingRotation);

        StartCoroutine(startAnimating());
	}

    private IEnumerator startAnimating()
    {
        Constants.isBackButtonDisabled = true;
        for (int i = 0; i < animationData.Length; i++)
        {
            bool animatingPosition = false;
            if (animationData[i].animatePosition)
            { 
                animatingPosition = true;
                // The tween lasts time + delayForText to match the typing and holding time. The
                // onComplete callback clears this step's own local flag.
                LeanTween.moveLocal(this.gameObject, animationData[i].localPosition, animationData[i].time + animationData[i].delayForText).setEase(animationData[i].tweenType).setOnComplete((obj) => { animatingPosition = false; });
            }

            bool animatingRotation = false;
            if (animationData[i].animateRotation)
            {
                animatingRotation = true;
                LeanTween.rotate(this.gameObject, gameObject.transform.localRotation.eulerAngles + animationData[i].rotataionDelta, animationData[i].time + animationData[i].delayForText).setEase(animationData[i].tweenTypeRotation).setOnComplete((obj) => { animatingRotation = false; });
            }

            if (animationData[i].message.Length > 0)
            {
                int count = 1;
                // Each character appears after an equal share of time. For example, a 3-character
                // message with time 1.5 adds a character every 0.5 s, then stays fully shown for
                // delayForText.
                float fraction = animationData[i].time / animationData[i].message.Length;

                while (count <= animationData[i].message.Length)
                {
                    textmesh.text = animationData[i].message.Substring(0, count++);
                    yield return new WaitForSeconds(fraction);
                }
                yield return new WaitForSeconds(animationData[i].delayForText);
            }
            else
            {
                textmesh.text = string.Empty;
            }

            // Waits until both tweens report completion, so a step with a short or empty caption
            // does not cut its camera move short.
            while (animatingPosition || animatingRotation)
            {
                yield return null;
            }

            textmesh.text = string.Empty;
        }

        // The switch to SmoothFollow happens while the screen is fully black, 1.5 s after a 1 s
        // fade, which hides the jump in camera position.
        gameObject.GetComponent<CameraFade>().StartFade(new Color(0, 0, 0, 1), 1);
        yield return new WaitForSeconds(1.5f);
        gameObject.GetComponent<SmoothFollow>().enabled = true;
        yield return new WaitForSeconds(0.75f);
        gameObject.GetComponent<CameraFade>().StartFade(new Color(0, 0, 0, 0), 2);

        foreach (GameObject go in UI)
            go.SetActive(true);

        FindObjectOfType<SingleJoyStickController>().ResetControls();
        Constants.isBackButtonDisabled = false;
    }
}

/*
 * Moves an object between preset local positions with iTween; index 0 is the "in" position and
 * index 1 is the "out" position. A move can start at once, with an optional disable when the tween
 * ends, or after a delay through a coroutine that can also run a callback. Any running iTween on
 * the object is stopped before each move, so the latest request replaces the earlier one.
 */
using UnityEngine;
using System.Collections;

public class AnimateTweenUsingPositionArray : MonoBehaviour
{

	public Vector3[] positionTarget;
	public float time = 0.7f;
	public iTween.EaseType easetype = iTween.EaseType.linear;

    public void MoveToPostion(int i)
    {
        MoveToPostion(i, false, 0);
    }

    public void InAnimation()
    {
        MoveToPostion(0);
    }

    public void OutAnimation()
    {
        MoveToPostion(1);
    }

    public void MoveToPostion(int i, bool shouldDisableAfterFinish, float delay)
    {
        // Indices at or beyond the array length are ignored without any error.
        if (i < positionTarget.Length)
        {
            if (delay == 0)
            {
                startWithoutDelay(i, shouldDisableAfterFinish);
            }
            else
            {
                StartCoroutine(startAfterDelay(i, shouldDisableAfterFinish, delay, () => { }));
            }
        }
    }

    /// <summary>
    /// Always goes through the coroutine, even when the delay is zero. onComplete runs after the
    /// move finishes.
    /// </summary>
    public void MoveToPostion(int i, bool shouldDisableAfterFinish, float delay, System.Action onComplete)
    {
        if (i < positionTarget.Length)
        {
            StartCoroutine(startAfterDelay(i, shouldDisableAfterFinish, delay, onComplete));
        }
    }

    IEnumerator startAfterDelay(int i, bool shouldDisable, float delay, System.Action onComplete)
    {
        yield return new WaitForSeconds(delay);
        iTween.Stop(gameObject);
        iTween.MoveTo(gameObject, iTween.Hash("position", positionTarget[i], "time", time, "islocal", true, "easetype", easetype));

        // The end of the move is found by waiting the tween's own duration instead of using an
        // iTween callback.
        yield return new WaitForSeconds(time);
        onComplete();
        if (shouldDisable)
            gameObject.SetActive(false);
    }

    void startWithoutDelay(int i, bool shouldDisable)
    {
        iTween.Stop(gameObject);
        if (shouldDisable)
        {
            // iTween sends the "disable" message to this object when the tween ends, and disable()
            // below receives it.
            iTween.MoveTo(gameObject, iTween.Hash("position", positionTarget[i], "time", time, "islocal", true, "easetype", easetype, "oncomplete", "disable"));
        }
        else
        {
            iTween.MoveTo(gameObject, iTween.Hash("position", positionTarget[i], "time", time, "islocal", true, "easetype", easetype));
        }
    }

    void disable()
    {
        gameObject.SetActive(false);	
    }
}

// Stand-in for the Camera Path Animator plug-in: plays for its duration of game time when its object is activated or Play is called, raising the started and finished events (no path is drawn or followed here).
using UnityEngine;

public class CameraPathAnimator : MonoBehaviour
{
    public delegate void AnimationStartedEventHandler();
    public delegate void AnimationFinishedEventHandler();

    public event AnimationStartedEventHandler AnimationStartedEvent;
    public event AnimationFinishedEventHandler AnimationFinishedEvent;

    public float duration = 5f;
    bool playing;
    float elapsed;

    void OnEnable() { Play(); }

    void OnDisable() { playing = false; }

    public void Play()
    {
        if (playing) return;
        playing = true;
        elapsed = 0f;
        if (AnimationStartedEvent != null) AnimationStartedEvent();
    }

    void Update()
    {
        if (!playing) return;
        elapsed += Time.deltaTime;
        if (elapsed < duration) return;
        playing = false;
        if (AnimationFinishedEvent != null) AnimationFinishedEvent();
    }
}

// Stand-in for the Camera Path Animator plug-in: plays for its duration of game time from its start (unless playOnStart is off) or when Play is called, raising the started and finished events, which it logs (no path is drawn or followed here).
using UnityEngine;

public class CameraPathAnimator : MonoBehaviour
{
    public delegate void AnimationStartedEventHandler();
    public delegate void AnimationFinishedEventHandler();

    public event AnimationStartedEventHandler AnimationStartedEvent;
    public event AnimationFinishedEventHandler AnimationFinishedEvent;

    public float duration = 5f;
    public bool playOnStart = true;
    bool playing;
    float elapsed;

    void Start() { if (playOnStart) Play(); }

    void OnDisable() { playing = false; }

    public void Play()
    {
        if (playing) return;
        playing = true;
        elapsed = 0f;
        Debug.Log("[CameraPath] " + name + " started");
        if (AnimationStartedEvent != null) AnimationStartedEvent();
    }

    void Update()
    {
        if (!playing) return;
        elapsed += Time.deltaTime;
        if (elapsed < duration) return;
        playing = false;
        Debug.Log("[CameraPath] " + name + " finished");
        if (AnimationFinishedEvent != null) AnimationFinishedEvent();
    }
}

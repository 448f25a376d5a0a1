/*
 * Pulses the object's scale toward X, Y, Z and back, looping forever through iTween from Start.
 * makeItBlink is a separate LeanTween pulse limited to six loops.
 */
using UnityEngine;

public class KeyBlinking : MonoBehaviour
{
    public float X;
    public float Y;
    public float Z;
    private int id;

    public float TimeToCompleteTween;
    public float startDelay;

    public iTween.EaseType easytype;

    public void Start()
    {
        this.PlayButtonBlink();
    }

    public void makeItBlink()
    {
        // Skipped while any LeanTween tween runs on this object, so repeated calls don't stack
        // pulses.
        if (!LeanTween.isTweening(this.gameObject))
        {
            LeanTween.scale(this.gameObject, new Vector3(X, Y, Z), TimeToCompleteTween).setLoopPingPong().setLoopCount(6);
        }
    }

    public void PlayButtonBlink()
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("X", X, "Y", Y, "Z", Z, "time", TimeToCompleteTween, "delay", startDelay, "easetype", easytype, "looptype", iTween.LoopType.pingPong));
    }
}

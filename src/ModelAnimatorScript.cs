/*
 * Writes an Infantry enum value into the Animator's integer state, or 0 to stop.
 */
using UnityEngine;

public class ModelAnimatorScript : MonoBehaviour
{
    public Animator anim;

    public void playAnim(ANIMSTATES.Infantry state)
    {
        anim.SetInteger("state", (int)state);
    }

    public void stopAnim()
    {
        anim.SetInteger("state", 0);
    }
}

/*
 * Sets an Animator's integer state from a two-value enum (ACTION 0, IDLE 1), records whether IDLE
 * was chosen, and shows or hides a fire effect.
 */
using UnityEngine;

public class EvilCinematicsActions : MonoBehaviour
{
    public enum Animtypes
    {
        ACTION,
        IDLE
    }

    public Animator anim;
    public GameObject fireEffect;
    public bool IsSneakIdelState;

    public void PlayAnimation(Animtypes type)
    {
        IsSneakIdelState = type == Animtypes.IDLE;
        anim.SetInteger("state", (int)type);
    }

    public void enableFireEffect(bool enable)
    {
        fireEffect.SetActive(enable);
    }
}

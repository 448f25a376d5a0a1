// Stand-in for the 2D Toolkit plug-in: a sprite's tint colour and a sprite animator that is told to play (nothing is drawn here).
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public Color color = new Color(1f, 1f, 1f, 1f);
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public bool Playing { get; private set; }

    public void Play() { Playing = true; }
}

// Stand-in for the NGUI plug-in: a label's text, a sprite's fill amount, and NGUITools.SetActive.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public float fillAmount = 1f;
}

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}

// Stand-in for the CameraFade script: a full-screen overlay colour that fades to a target colour over seconds of game time (held as a value: nothing is drawn here).
using UnityEngine;

public class CameraFade : MonoBehaviour
{
    public Color m_CurrentScreenOverlayColor = new Color(0f, 0f, 0f, 0f);
    public Color m_TargetScreenOverlayColor = new Color(0f, 0f, 0f, 0f);
    Color m_StartScreenOverlayColor;
    float m_FadeDuration, m_FadeTime;

    public void SetScreenOverlayColor(Color color)
    {
        m_CurrentScreenOverlayColor = color;
        m_TargetScreenOverlayColor = color;
        m_FadeDuration = 0f;
    }

    public void StartFade(Color newScreenOverlayColor, float fadeDuration)
    {
        if (fadeDuration <= 0f) { SetScreenOverlayColor(newScreenOverlayColor); return; }
        m_StartScreenOverlayColor = m_CurrentScreenOverlayColor;
        m_TargetScreenOverlayColor = newScreenOverlayColor;
        m_FadeDuration = fadeDuration;
        m_FadeTime = 0f;
    }

    void Update()
    {
        if (m_FadeDuration <= 0f) return;
        m_FadeTime += Time.deltaTime;
        float k = Mathf.Clamp01(m_FadeTime / m_FadeDuration);
        Color a = m_StartScreenOverlayColor, b = m_TargetScreenOverlayColor;
        m_CurrentScreenOverlayColor = new Color(a.r + (b.r - a.r) * k, a.g + (b.g - a.g) * k, a.b + (b.b - a.b) * k, a.a + (b.a - a.a) * k);
        if (k >= 1f) m_FadeDuration = 0f;
    }
}

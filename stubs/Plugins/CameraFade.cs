// Stand-in for the camera-fade script asset: keeps the screen overlay colour, which StartFade moves toward the
// target colour over the given time. Nothing is drawn; m_CurrentScreenOverlayColor is the colour on screen.
using UnityEngine;

public class CameraFade : MonoBehaviour
{
    public Color m_CurrentScreenOverlayColor = Color.clear;
    public Color m_TargetScreenOverlayColor = Color.clear;
    float fadeLeft;
    bool fading;

    // Sets the colour on screen at once; a fade in progress goes on from it toward the target in the time left.
    public void SetScreenOverlayColor(Color newScreenOverlayColor)
    {
        m_CurrentScreenOverlayColor = newScreenOverlayColor;
    }

    public void StartFade(Color newScreenOverlayColor, float fadeDuration)
    {
        m_TargetScreenOverlayColor = newScreenOverlayColor;
        if (fadeDuration <= 0)
        {
            SetScreenOverlayColor(newScreenOverlayColor);
            fading = false;
            return;
        }
        fadeLeft = fadeDuration;
        fading = true;
    }

    void Update()
    {
        if (!fading) return;
        m_CurrentScreenOverlayColor = Color.Lerp(m_CurrentScreenOverlayColor, m_TargetScreenOverlayColor, Time.deltaTime / fadeLeft);
        fadeLeft -= Time.deltaTime;
        if (fadeLeft <= 0) fading = false;
    }
}

/*
 * Pulses the Image's alpha along a sine wave each frame, keeping the color white.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUISpriteGlowAnimation : MonoBehaviour
{
    private Image _image;
    public bool is_initialized = false;
    public float Animationtime = 2;
    private float summation = 0;
    void Start()
    {
        _image = GetComponent<Image>();
        is_initialized = true;
    }

    void Update()
    {
        if (!is_initialized)
        {
            return;
        }
        // summation grows by Animationtime per second of scaled time, so at Animationtime 2 and
        // timeScale 1 a full cycle takes about 3.14 s; a timeScale of 0 freezes it.
        float value = Mathf.Sin(summation);
        summation += Time.deltaTime * Animationtime * Time.timeScale;
        _image.color = new Color(1, 1, 1, value);
    }
}

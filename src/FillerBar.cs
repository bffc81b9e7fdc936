/*
 * A bar that fills along x: updateBar scales the bar to value / maxValue, from empty to full.
 */
using UnityEngine;

public class FillerBar : MonoBehaviour
{
    public Transform bar;
    public float maxValue = 1f;

    public void updateBar(float value)
    {
        bar.localScale = new Vector3(Mathf.Clamp01(value / maxValue), bar.localScale.y, bar.localScale.z);
    }
}

// Stand-in for the stealth sample's laser blinker: switches the laser's renderer and light on for onTime seconds,
// then off for offTime seconds, over and over.
using UnityEngine;

public class DoneLaserBlinking : MonoBehaviour
{
    public float onTime = 1.5f;
    public float offTime = 1.5f;
    float timer;

    void Update()
    {
        timer += Time.deltaTime;
        Renderer laser = GetComponent<Renderer>();
        Light glow = GetComponent<Light>();
        bool on = laser ? laser.enabled : glow && glow.enabled;
        if (timer < (on ? onTime : offTime)) return;
        timer = 0;
        if (laser) laser.enabled = !on;
        if (glow) glow.enabled = !on;
    }
}

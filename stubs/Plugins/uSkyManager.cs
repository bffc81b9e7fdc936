// Stand-in for the uSky sky asset's manager: keeps the time of day (Timeline, in hours) and whether the sky
// updates; nothing is drawn. The scene's manager is reachable through the static instance, as in the asset.
using UnityEngine;

public class uSkyManager : MonoBehaviour
{
    public static uSkyManager instance;
    public float Timeline;
    public bool SkyUpdate = true;

    void Awake()
    {
        instance = this;
    }
}
